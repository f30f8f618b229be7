/*
 * Checks the menu scripts: the privacy notice, the opening panels, the rate prompt kept in
 * PlayerPrefs, Escape and the exit choices, the garage camera drag, the camera and garage marks,
 * the sliding panel, sharing and the marker gizmo. Menu builds a MenuManager with a camera
 * carrying CameraMove, enabled opposite to the garage flag so that Start has to set it. Input,
 * Application and PlayerPrefs are static, so each test sets the keys, buttons and prefs it needs
 * before driving the scripts.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	// Every panel and mark starts off; the main camera carries CameraMove around the garage.
	private static MenuManager Menu(bool garageOpen)
	{
		MenuManager.GARAGEOPEN = garageOpen;
		MenuManager menu = Add<MenuManager>();
		// mainCamera is one of these fields, and it is replaced below with the camera object.
		foreach (FieldInfo field in typeof(MenuManager).GetFields().Where(field => field.FieldType == typeof(GameObject)))
		{
			field.SetValue(menu, Inactive());
		}
		CameraMove camera = Add<CameraMove>();
		camera.target = menu.garage.transform;
		camera.speed = 30f;
		camera.enabled = !garageOpen;
		menu.mainCamera = camera.gameObject;
		return menu;
	}

	[Fact]
	public void PrivacyNoticeShowsUntilAccepted()
	{
		ActiveGameObjects notice = Add<ActiveGameObjects>();
		notice.gameObjects = Inactive();
		notice.PrivacyPolciy = Inactive();
		// Awake is expected to show both objects while the notice is not accepted.
		Send(notice, "Awake");
		Assert.True(notice.gameObjects.activeSelf);
		Assert.True(notice.PrivacyPolciy.activeSelf);

		notice.OnClickAccept();
		Assert.False(notice.PrivacyPolciy.activeSelf);
		// Turned on by hand to show that the next Awake hides it again once the notice is
		// accepted.
		notice.PrivacyPolciy.SetActive(true);
		Send(notice, "Awake");
		Assert.False(notice.PrivacyPolciy.activeSelf);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void MenuOpensOnGarageOrMainPanel(bool garageOpen)
	{
		MenuManager menu = Menu(garageOpen);
		// The scripts are expected to leave timeScale at 1, whatever it was before.
		Time.timeScale = 0f;
		Send(menu, "Awake");
		Send(menu, "Start");
		Assert.Equal(1, PlayerPrefs.GetInt("OnceRate"));
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(garageOpen, menu.garagePanel.activeSelf);
		Assert.Equal(!garageOpen, menu.mainPanel.activeSelf);
		Assert.Equal(garageOpen, menu.mainCamera.GetComponent<CameraMove>().enabled);
	}

	[Fact]
	public void DragTurnsGarageCameraAroundTarget()
	{
		Transform camera = Menu(true).mainCamera.transform;
		camera.GetComponent<CameraMove>().target.position = new Vector3(5f, 0f, 5f);
		// The offset from the target is (0, 2, −10).
		camera.position = new Vector3(5f, 2f, -5f);
		Input.axes["Mouse X"] = 3f;
		// No mouse button is held, so the axis alone moves nothing.
		Send(camera, "Update");
		Assert.Equal(new Vector3(5f, 2f, -5f), camera.position);

		Input.mouseButtonsHeld.Add(0);
		// The angle 3 × 30 = 90 degrees about up turns the offset (0, 2, −10) into (−10, 2, 0).
		// The camera lands at (−5, 2, 5) and turns from identity to a 90 degree yaw.
		Send(camera, "Update");
		Assert.Equal(new Vector3(-5f, 2f, 5f), camera.position);
		Assert.Equal(Quaternion.Euler(0f, 90f, 0f), camera.rotation);
	}

	[Fact]
	public void EscapeShowsExitPanel()
	{
		MenuManager menu = Menu(false);
		// Escape is expected to hide the settings panel as it shows the exit panel.
		menu.setting.SetActive(true);
		Send(menu, "Update");
		Assert.False(menu.escape.activeSelf);

		Input.keysHeld.Add(KeyCode.Escape);
		Send(menu, "Update");
		Assert.True(menu.escape.activeSelf);
		Assert.False(menu.setting.activeSelf);
	}

	[Fact]
	public void YesSavesPrefsAndQuits()
	{
		PlayerPrefs.SetString("SoundOn", "saved before quit");
		Application.quitRequested = false;
		// Application.Quit saves PlayerPrefs before setting quitRequested, so the string reaches
		// the file beside the program.
		Menu(false).yes();
		Assert.Contains("saved before quit", File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "PlayerPrefs.txt")));
		Assert.True(Application.quitRequested);
	}

	[Theory]
	[InlineData("True", false)]
	[InlineData("False", true)]
	public void StayUnmutesOnlyWithSoundAndMusicOn(string musicOn, bool stillMuted)
	{
		AudioSource[] sources = { Add<AudioSource>(), Add<AudioSource>() };
		sources[0].mute = sources[1].mute = true;
		PlayerPrefs.SetString("SoundOn", "True");
		PlayerPrefs.SetString("MusicOn", musicOn);
		// With SoundOn and MusicOn both "True", every AudioSource is unmuted. With MusicOn
		// "False", they stay muted.
		Menu(false).No();
		Assert.All(sources, source => Assert.Equal(stillMuted, source.mute));
	}

	[Fact]
	public void RatePromptUntilRated()
	{
		MenuManager menu = Menu(false);
		Send(menu, "Awake");
		menu.RatePanelCheck();
		Assert.True(menu.rateUsPanel.activeSelf);
		Assert.False(menu.escape.activeSelf);

		menu.Rateus();
		// Rating stores 0, and the following Awake is expected to leave it at 0, so the prompt
		// gives way to the exit panel.
		Assert.Equal(0, PlayerPrefs.GetInt("OnceRate"));
		Assert.Contains("play.google.com/store/apps/details", Application.openedURLs.Last());
		Send(menu, "Awake");
		menu.RatePanelCheck();
		Assert.False(menu.rateUsPanel.activeSelf);
		Assert.True(menu.escape.activeSelf);
	}

	[Fact]
	public void OtherGamesOpensTheLink()
	{
		Menu(false).OtherGamesLink("https://example.com/games");
		Assert.Equal("https://example.com/games", Application.openedURLs.Last());
	}

	[Fact]
	public void CameraAndGarageTakeTheirMarks()
	{
		MenuManager menu = Menu(false);
		menu.cameraPos.transform.position = new Vector3(1f, 2f, 3f);
		menu.cameraPos.transform.rotation = Quaternion.Euler(10f, 90f, 0f);
		menu.garagePos.transform.position = new Vector3(4f, 5f, 6f);
		menu.garagePos.transform.rotation = Quaternion.Euler(0f, 45f, 0f);
		// Position and rotation are copied from each mark to the camera and the garage.
		menu.CameraPosition();
		Assert.Equal(new Vector3(1f, 2f, 3f), menu.mainCamera.transform.position);
		Assert.Equal(Quaternion.Euler(10f, 90f, 0f), menu.mainCamera.transform.rotation);
		Assert.Equal(new Vector3(4f, 5f, 6f), menu.garage.transform.position);
		Assert.Equal(Quaternion.Euler(0f, 45f, 0f), menu.garage.transform.rotation);
	}

	[Fact]
	public void ToggleSlidesPanelOpenThenClosed()
	{
		SlidePanel panel = Add<SlidePanel>();
		panel.ToggleMenu();
		// The first toggle passes −50 and ends at 0, and the second passes −50 back to −100, each
		// in two 0.55 s steps.
		Time.Advance(0.55f);
		Assert.Equal(-50f, panel.menuOffset);
		Time.Advance(0.55f);
		Assert.Equal(0f, panel.menuOffset);

		panel.ToggleMenu();
		Time.Advance(0.55f);
		Assert.Equal(-50f, panel.menuOffset);
		Time.Advance(0.55f);
		Assert.Equal(-100f, panel.menuOffset);
	}

	[Fact]
	public void ShareStartsATextIntentFromTheCurrentActivity()
	{
		SocialMedia_Sharing sharing = Add<SocialMedia_Sharing>();
		sharing.name = "Truck";
		sharing.AppstoreLink = "https://example.com/app";
		sharing.ShareOnAllAppsInstalled();

		var started = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity").calls.Last();
		// The intent is the only argument to startActivity.
		AndroidJavaObject intent = (AndroidJavaObject)started.args.Single();
		// The action and extra keys come from GetStatic<string>, which returns their qualified
		// names.
		Assert.Equal("startActivity android.content.Intent", started.method + " " + intent.className);
		Assert.Equal(new[]
		{
			"setAction android.content.Intent.ACTION_SEND",
			"setType text/plain",
			"putExtra android.content.Intent.EXTRA_SUBJECT Truck",
			"putExtra android.content.Intent.EXTRA_TEXT https://example.com/app",
		}, intent.calls.Select(call => call.method + " " + string.Join(" ", call.args)));
	}

	[Fact]
	public void MarkerDrawsARedSphere()
	{
		DrawGizmos marker = Add<DrawGizmos>();
		marker.transform.position = new Vector3(1f, 2f, 3f);
		// The sphere list is static, so it is cleared to let Single see only this draw.
		Gizmos.spheres.Clear();
		Send(marker, "OnDrawGizmos");
		// The sphere is red, of radius 1, at the marker's position. The tuple comparison uses
		// Vector3's approximate Equals.
		Assert.Equal((Color.red, new Vector3(1f, 2f, 3f), 1f), Gizmos.spheres.Single());
	}
}
