// Plays the host's part: builds the game's scenes in code with the components of src/, wires
// their fields as the inspector would, runs them as the engine does, presses what a player would
// and prints what the game does.
using System;
using System.Linq;
using admob;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The GameObject constructor adds a Transform first, so the returned component's transform can be
// used at once.
T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();
// Gives each GameObject field still empty a new object of the field's name.
T Wire<T>(T component) where T : Component
{
	// Only public fields are looked at. GetValue returns object, so the null test is a plain
	// reference check, and a field set beforehand, as mainCamera below, is kept.
	foreach (var field in typeof(T).GetFields().Where(field => field.FieldType == typeof(GameObject) && field.GetValue(component) == null))
	{
		field.SetValue(component, new GameObject(field.Name));
	}
	return component;
}
// The objects are listed once before any message goes out, and SendMessage skips a component
// without a method of that name.
void Send(string message) => UnityEngine.Object.FindObjectsOfType<GameObject>().ToList().ForEach(gameObject => gameObject.SendMessage(message));

// Menu (build index 0).
ActiveGameObjects notice = Wire(Add<ActiveGameObjects>("Privacy"));
CameraMove cameraMove = Add<CameraMove>("MainCamera");
MenuManager menu = Add<MenuManager>("MenuManager");
// Set before Wire so that Wire keeps this camera instead of making an empty object for mainCamera.
menu.mainCamera = cameraMove.gameObject;
Wire(menu);
// Comes after Wire, because Wire is what creates the garage object this camera turns around.
cameraMove.target = menu.garage.transform;
cameraMove.speed = 5f;
ScoreManager scores = Add<ScoreManager>("ScoreManager");
scores.totalScores = Add<Text>("TotalScores");
SlidePanel slidePanel = Add<SlidePanel>("SlidePanel");
SocialMedia_Sharing sharing = Add<SocialMedia_Sharing>("Share");
sharing.name = "Truck driving";
sharing.AppstoreLink = "https://play.google.com/store/apps/details?id=com.example.hillclimbtruck";

// Awake reaches every object before any Start, and Start comes before Update, the order the engine
// keeps.
Send("Awake");
Console.WriteLine($"Menu: privacy notice shown: {notice.PrivacyPolciy.activeSelf}");
Send("Start");
Send("Update");
Console.WriteLine($"Menu: main panel {menu.mainPanel.activeSelf}, garage panel {menu.garagePanel.activeSelf}, total score {scores.totalScores.text}");
notice.OnClickAccept();
Console.WriteLine($"Menu: privacy accepted, notice shown: {notice.PrivacyPolciy.activeSelf}");
slidePanel.ToggleMenu();
// 1.1 s covers both 0.55 s halves that the menu test steps through, so the slide has finished when
// the offset is printed.
Time.Advance(1.1f);
Console.WriteLine($"Menu: sliding panel opened, offset {slidePanel.menuOffset}");
sharing.ShareOnAllAppsInstalled();
// GetStatic keeps one object per class and field, so this new AndroidJavaClass reaches the same
// current activity the script called. Its last call is startActivity with the intent.
var started = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity").calls.Last();
// The intent's action and extra keys come from GetStatic<string>, which answers their qualified
// names.
Console.WriteLine($"Menu: shared, current activity {started.method}: " +
	string.Join(", ", ((AndroidJavaObject)started.args[0]).calls.Select(call => $"{call.method}({string.Join(", ", call.args)})")));

// Level select.
SceneManager.LoadSceneAsync("LevelSelect");
// LoadSceneAsync has destroyed every menu object, so from here only level select objects are live.
// The Admob singleton is not an Object and keeps its state.
LockingManagementMountain levelSelect = Wire(Add<LockingManagementMountain>("LevelSelect"));
// The names follow the prefs keys. In the level select test, index 1 opens with ML3, so index i
// goes with level i + 2.
levelSelect.LevelsNo = Enumerable.Range(2, 40).Select(level => new GameObject("Level" + level)).ToArray();
levelSelect.LevelLocked = Enumerable.Range(2, 40).Select(level => new GameObject("Lock" + level)).ToArray();
Send("Start");
Send("Update");
Admob ads = Admob.Instance();
Console.WriteLine($"Level select: splash {levelSelect.LoadingSplash.activeSelf}, banners [{string.Join(", ", ads.banners)}], " +
	$"interstitial loaded {ads.interstitialLoaded}, Unity Ads {Advertisement.gameId}, open buttons {levelSelect.LevelsNo.Count(button => button.activeSelf)} of 40");
levelSelect.LevelSelection(1);
// The scene name is still LevelSelect from the load above. The loop prints every half second until
// the chosen level's coroutine asks for GamePlay.
for (float after = 0f; SceneManager.sceneToLoad != "GamePlay"; after += 0.5f)
{
	// LevelNumberM is static, so it outlives the scene load and is what the checkpoint reads on
	// Start.
	Console.WriteLine($"Level select: {after:F1} s after choosing level {LockingManagementMountain.LevelNumberM}, splash {levelSelect.LoadingSplash.activeSelf}, interstitials shown {ads.interstitialsShown}");
	Time.Advance(0.5f);
}
Console.WriteLine($"Scene loaded: {SceneManager.sceneToLoad}");

// GamePlay (build index 1), its route away from the origin.
Application.loadedLevel = 1;
RCC_AIWaypointsContainer route = Add<RCC_AIWaypointsContainer>("Route");
route.transform.position = new Vector3(100f, 0f, 50f);
for (int i = 0; i < 4; i++)
{
	Transform waypoint = new GameObject("Waypoint" + i).transform;
	// The parent is set before localPosition, so the four waypoints land at x 100 and world z 50,
	// 70, 90 and 110.
	waypoint.parent = route.transform;
	waypoint.localPosition = new Vector3(0f, 0f, 20f * i);
	route.waypoints.Add(waypoint);
}
ChekpointHandler checkpoint = Add<ChekpointHandler>("Checkpoint");
checkpoint.container = route;
// The checkpoint finds its AudioSource with GetComponent, so the source has to sit on the same
// object.
checkpoint.gameObject.AddComponent<AudioSource>();
checkpoint.scoreAnim = checkpoint.gameObject.AddComponent<Animation>();
Collider truck = Add<Collider>("Truck");
// A collider not tagged Player leaves the checkpoint and the finish trigger as they were.
truck.gameObject.tag = "Player";
scores = Add<ScoreManager>("ScoreManager");
scores.scoreText = Add<Text>("ScoreText");
DisableCheckpoint finish = Add<DisableCheckpoint>("FinishTrigger");
finish.checkPoint = checkpoint.gameObject;
// checkPoint is set before Wire and so is kept. finalPoint is created active and must start
// hidden.
Wire(finish).finalPoint.SetActive(false);
RotateBar bar = Add<RotateBar>("Bar");
DrawGizmos marker = Add<DrawGizmos>("Marker");
marker.transform.position = new Vector3(110f, 5f, 60f);

// In the gameplay tests, with level 1 the checkpoint starts on waypoint 0, here at (100, 0, 50).
Send("Start");
Console.WriteLine($"GamePlay: checkpoint at {checkpoint.transform.position}");
// In the gameplay test, each pass moves the checkpoint to the next waypoint and scores. The pass
// on the last waypoint resets currentPoint to 0 without moving it or scoring. Update then
// refreshes the score text.
for (int pass = 0; pass < 4; pass++)
{
	// SendMessage hands the truck's collider to OnTriggerEnter as its one argument.
	checkpoint.gameObject.SendMessage("OnTriggerEnter", truck);
	Send("Update");
	Console.WriteLine($"GamePlay: truck drove through, checkpoint {checkpoint.currentPoint} at {checkpoint.transform.position}, score {scores.scoreText.text}");
}
finish.gameObject.SendMessage("OnTriggerEnter", truck);
Console.WriteLine($"GamePlay: final point on {finish.finalPoint.activeSelf}, checkpoint on {checkpoint.gameObject.activeSelf}");
// Each of the four Update sends in the loop above turned the bar 10 degrees.
Console.WriteLine($"GamePlay: bar turned 40 degrees about -Z in 4 frames: {bar.transform.rotation == Quaternion.Euler(0f, 0f, -40f)}");
marker.gameObject.SendMessage("OnDrawGizmos");
// Gizmos.spheres is static and collects every sphere drawn, so the last one is the marker's.
Console.WriteLine($"Scene view: {(Gizmos.spheres.Last().color.Equals(Color.red) ? "red" : "other")} sphere of radius {Gizmos.spheres.Last().radius} at {Gizmos.spheres.Last().center}");
