/*
 * Toggles a menu offset between 0 and -100 by stepping it 10 units every 0.1 seconds in a
 * coroutine.
 */
using System.Collections;
using UnityEngine;

public class SlidePanel : MonoBehaviour
{
	private bool isMenuOpen;

	public float menuOffset;

	public void ToggleMenu()
	{
		if (isMenuOpen)
		{
			StartCoroutine(SlideUp());
		}
		else
		{
			StartCoroutine(SlideDown());
		}
	}

	private IEnumerator SlideUp()
	{
		for (int i = 0; i < 10; i++)
		{
			// Steps through 0, -10 and on to -90, then settles at -100 after about one second.
			menuOffset = -10 * i;
			yield return new WaitForSeconds(0.1f);
		}
		menuOffset = -100f;
		isMenuOpen = false;
	}

	private IEnumerator SlideDown()
	{
		isMenuOpen = true;
		for (int i = -10; i < 0; i++)
		{
			menuOffset = 10 * i;
			yield return new WaitForSeconds(0.1f);
		}
		menuOffset = 0f;
	}
}
