using UnityEngine;

/// <summary>
/// Garage camera: while enabled, a drag turns it around the target about the world up axis.
/// </summary>
public class CameraMove : MonoBehaviour
{
	public Transform target;

	public float speed;

	private void Update()
	{
		if (Input.GetMouseButton(0))
		{
			this.transform.RotateAround(target.position, Vector3.up, Input.GetAxis("Mouse X") * speed);
		}
	}
}
