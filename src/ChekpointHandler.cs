/*
 * Moves one checkpoint trigger along a waypoint route. Start picks a starting waypoint index from
 * the selected level number and places the object there. Each time the player touches it, the
 * object plays a sound, awards 20 points and jumps to the next waypoint. The level number comes
 * from the static field that LockingManagementMountain.LevelSelection sets before loading the
 * scene, so that field must be set first. currentPoint is the only state, and it indexes
 * container.waypoints.
 */
using UnityEngine;

public class ChekpointHandler : MonoBehaviour
{
    /// <summary>
    /// Route whose waypoints list supplies every checkpoint position; its Count is the upper bound
    /// for currentPoint.
    /// </summary>
    public RCC_AIWaypointsContainer container;
    /// <summary>
    /// Index into container.waypoints of the waypoint the trigger currently sits on; the inspector
    /// value is kept for any level number that Start does not match.
    /// </summary>
    public int currentPoint;
    /// <summary>
    /// Copy of the waypoint count taken in Start; the trigger logic reads container.waypoints.Count
    /// directly instead.
    /// </summary>
    public int totalPoints;

    /// <summary>
    /// Plays the clip named Score each time points are awarded.
    /// </summary>
    public Animation scoreAnim;

    void Start()
    {
        totalPoints = container.waypoints.Count;

     
            
            // Each level number maps to a starting waypoint on the shared route. For example,
            // level 2 starts at waypoint 8, so the player skips the first eight checkpoints. The
            // checks are independent ifs, and exactly one of them matches for each number from 1
            // to 41.
            if (LockingManagementMountain.LevelNumberM == 1)
            {
                currentPoint = 0;
            }
            if (LockingManagementMountain.LevelNumberM == 2)
            {
                currentPoint = 8;
            }
            if (LockingManagementMountain.LevelNumberM == 3)
            {
                currentPoint = 18;
            }
            if (LockingManagementMountain.LevelNumberM == 4)
            {
                currentPoint = 24;
            }
            if (LockingManagementMountain.LevelNumberM == 5)
            {
                currentPoint = 35;
            }
            if (LockingManagementMountain.LevelNumberM == 6)
            {
                currentPoint = 44;
            }
            if (LockingManagementMountain.LevelNumberM == 7)
            {
                currentPoint = 55;
            }
            if (LockingManagementMountain.LevelNumberM == 8)
            {
                currentPoint = 62;
            }
            if (LockingManagementMountain.LevelNumberM == 9)
            {
                currentPoint = 73;
            }
            if (LockingManagementMountain.LevelNumberM == 10)
            {
                currentPoint = 81;
            }
            if (LockingManagementMountain.LevelNumberM == 11)
            {
                currentPoint = 93;
            }
            if (LockingManagementMountain.LevelNumberM == 12)
            {
                currentPoint = 102;
            }
            if (LockingManagementMountain.LevelNumberM == 13)
            {
                currentPoint = 115;
            }
            if (LockingManagementMountain.LevelNumberM == 14)
            {
                currentPoint = 128;
            }
           
            // Levels 15 to 20 reuse start points from the 1 to 14 block; for example, level 16
            // starts at 24, as level 4 does.
            if (LockingManagementMountain.LevelNumberM == 15)
            {
                currentPoint = 0;
            }
            if (LockingManagementMountain.LevelNumberM == 16)
            {
                currentPoint = 24;
            }
            if (LockingManagementMountain.LevelNumberM == 17)
            {
                currentPoint = 55;
            }
            if (LockingManagementMountain.LevelNumberM == 18)
            {
                currentPoint = 73;
            }
            if (LockingManagementMountain.LevelNumberM == 19)
            {
                currentPoint = 102;
            }
            if (LockingManagementMountain.LevelNumberM == 20)
            {
                currentPoint = 128;
            }
         
            
            // Levels 21 to 34 use a separate set of start points, and several numbers share one:
            // 27, 31 and 33 all start at 92.
            if (LockingManagementMountain.LevelNumberM == 21)
            {
                currentPoint = 0;
            }
            if (LockingManagementMountain.LevelNumberM == 22)
            {
                currentPoint = 11;
            }
            if (LockingManagementMountain.LevelNumberM == 23)
            {
                currentPoint = 31;
            }
            if (LockingManagementMountain.LevelNumberM == 24)
            {
                currentPoint = 56;
            }
            if (LockingManagementMountain.LevelNumberM == 25)
            {
                currentPoint = 70;
            }
            if (LockingManagementMountain.LevelNumberM == 26)
            {
                currentPoint = 84;
            }
            if (LockingManagementMountain.LevelNumberM == 27)
            {
                currentPoint = 92;
            }
            if (LockingManagementMountain.LevelNumberM == 28)
            {
                currentPoint = 111;
            }
            if (LockingManagementMountain.LevelNumberM == 29)
            {
                currentPoint = 121;
            }
            if (LockingManagementMountain.LevelNumberM == 30)
            {
                currentPoint = 127;
            }
            if (LockingManagementMountain.LevelNumberM == 31)
            {
                currentPoint = 92;
            }
            if (LockingManagementMountain.LevelNumberM == 32)
            {
                currentPoint = 121;
            }
            if (LockingManagementMountain.LevelNumberM == 33)
            {
                currentPoint = 92;
            }
            if (LockingManagementMountain.LevelNumberM == 34)
            {
                currentPoint = 127;
            }
           
             // Levels 35 to 40 again reuse starts from the 21 to 34 block, and level 41 starts at
             // the beginning, like level 1.
             if (LockingManagementMountain.LevelNumberM == 35)
            {
                currentPoint = 0;
            }
            if (LockingManagementMountain.LevelNumberM == 36)
            {
                currentPoint = 31;
            }
            if (LockingManagementMountain.LevelNumberM == 37)
            {
                currentPoint = 70;
            }
            if (LockingManagementMountain.LevelNumberM == 38)
            {
                currentPoint = 92;
            }
            if (LockingManagementMountain.LevelNumberM == 39)
            {
                currentPoint = 121;
            }
            if (LockingManagementMountain.LevelNumberM == 40)
            {
                currentPoint = 92;
            }
       
            if (LockingManagementMountain.LevelNumberM == 41)
            {
                currentPoint = 0;
            }


        // Places the trigger on the chosen waypoint; every table value must be less than
        // container.waypoints.Count, or indexing fails here.
        transform.position = container.waypoints[currentPoint].transform.position;
        transform.rotation = container.waypoints[currentPoint].transform.rotation;
    }

    void OnTriggerEnter(Collider coll)
    {
        // Only colliders tagged Player count; the sound plays on every hit, including the hit on
        // the last waypoint.
        if (coll.gameObject.tag == "Player")
        {
            GetComponent<AudioSource>().Play();
            // Reaching the last waypoint resets the index to 0 without moving the trigger or
            // awarding points; the next hit then finds 0, awards points and moves the trigger to
            // waypoint 1.
            if (currentPoint >= container.waypoints.Count - 1)
            {
                currentPoint = 0;
            }

            else
            {
                // Score is added before advancing. With 10 waypoints and a start at 0, hits at
                // indices 0 to 8 each pay, giving 9 × 20 = 180 points before the reset branch
                // runs.
                ScoreManager.Instance.AddScore(20);
                scoreAnim.Play("Score");
                currentPoint++;
                Vector3 pos = container.waypoints[currentPoint].transform.position;
                Quaternion rot = container.waypoints[currentPoint].transform.rotation;
                transform.position = pos;
                transform.rotation = rot;
            }
        }
    }
}
