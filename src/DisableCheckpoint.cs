using UnityEngine;

/// <summary>
/// Swaps the ordinary checkpoint for the final one once the player drives into this trigger.
/// </summary>
public class DisableCheckpoint : MonoBehaviour
{
    public GameObject checkPoint, finalPoint;

    // Start is called before the first frame update
    void Start()
    {
        
    }
    void OnTriggerEnter(Collider coll)
    {
        if(coll.gameObject.tag == "Player")
        {
            checkPoint.SetActive(false);
            finalPoint.SetActive(true);
        }
    }
    
}
