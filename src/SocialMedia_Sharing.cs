/*
 * Builds an Android send intent with the name field as subject and the link field as text, then
 * starts it from Unity's current activity.
 */
using UnityEngine;

public class SocialMedia_Sharing : MonoBehaviour
{
	public string AppstoreLink;

	public string name;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void ShareOnAllAppsInstalled()
	{
		// These wrappers reach Java only in an Android player.
		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
		AndroidJavaObject intent = new AndroidJavaObject("android.content.Intent");
		// Each Intent setter returns the intent itself, so the result is typed as
		// AndroidJavaObject and discarded.
		intent.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
		intent.Call<AndroidJavaObject>("setType", "text/plain");
		intent.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), this.name);
		intent.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), this.AppstoreLink);
		AndroidJavaObject unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		currentActivity.Call("startActivity", intent);
	}
}
