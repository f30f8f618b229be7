using UnityEngine;

/// <summary>
/// Marks this object in the Scene view with a red sphere of radius 1; it draws nothing in play.
/// </summary>
public class DrawGizmos : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawSphere(transform.position, 1);
    }
}
