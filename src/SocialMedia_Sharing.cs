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
		// This handle reads Intent's static action and extra key constants.
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("android.content.Intent");
		AndroidJavaObject androidJavaObject = new AndroidJavaObject("android.content.Intent", new object[0]);
		androidJavaObject.Call<AndroidJavaObject>("setAction", new object[]
		{
			androidJavaClass.GetStatic<string>("ACTION_SEND")
		});
		androidJavaObject.Call<AndroidJavaObject>("setType", new object[]
		{
			"text/plain"
		});
		// The subject comes from the declared name field, which hides the inherited object name.
		androidJavaObject.Call<AndroidJavaObject>("putExtra", new object[]
		{
			androidJavaClass.GetStatic<string>("EXTRA_SUBJECT"),
			this.name
		});
		androidJavaObject.Call<AndroidJavaObject>("putExtra", new object[]
		{
			androidJavaClass.GetStatic<string>("EXTRA_TEXT"),
			this.AppstoreLink
		});
		// The intent has to be started from Unity's current activity. ACTION_SEND with text/plain
		// lets Android offer every app that accepts shared text.
		AndroidJavaObject androidJavaObject2 = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject androidJavaObject3 = androidJavaObject2.GetStatic<AndroidJavaObject>("currentActivity");
		androidJavaObject3.Call("startActivity", new object[]
		{
			androidJavaObject
		});
	}
}
