/*
 * Spins the object 10 degrees each frame around negative Z, so speed follows frame rate.
 */
using UnityEngine;

public class RotateBar : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		this.transform.Rotate(Vector3.back * 10f);
	}
}
