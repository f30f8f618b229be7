// Replacement for the car controller asset's waypoint container: the route that the checkpoint
// follows. Its waypoints are children of it, listed in order as the inspector would.
using System.Collections.Generic;
using UnityEngine;

public class RCC_AIWaypointsContainer : MonoBehaviour
{
	public List<Transform> waypoints = new List<Transform>();
}
