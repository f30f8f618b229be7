using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from clean prefs, input and scene, and builds its scene as the example does.
public abstract class SceneTest
{
	protected SceneTest()
	{
		SceneManager.LoadSceneAsync(null);
		PlayerPrefs.DeleteAll();
		Input.keysHeld.Clear();
		Input.mouseButtonsHeld.Clear();
		Application.loadedLevel = 0;
	}

	protected static T Add<T>() where T : Component, new() => new GameObject().AddComponent<T>();

	protected static GameObject Inactive()
	{
		GameObject gameObject = new GameObject();
		gameObject.SetActive(false);
		return gameObject;
	}

	protected static void Send(Component component, string message, object value = null) => component.gameObject.SendMessage(message, value);
}
