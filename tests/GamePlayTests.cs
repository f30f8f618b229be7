/*
 * Checks the gameplay scripts: the checkpoint's start waypoint and its moves along the route, the
 * finish trigger, the score and the turning bar. The constructor builds a fresh route for each
 * test. Each test sets the static LevelNumberM or Application.loadedLevel before sending Start,
 * because the scripts read those rather than the scene. Scripts are driven through Send, which
 * reaches private Start, Update and OnTriggerEnter by message.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GamePlayTests : SceneTest
{
	private readonly RCC_AIWaypointsContainer route;

	private readonly ChekpointHandler checkpoint;

	private readonly Collider truck;

	// Made after the base constructor has cleared the scene: a route of 25 waypoints away from
	// the origin, its waypoints children of it, the checkpoint on it and the player's truck.
	public GamePlayTests()
	{
		route = Add<RCC_AIWaypointsContainer>();
		route.transform.position = new Vector3(100f, 0f, 50f);
		for (int i = 0; i < 25; i++)
		{
			Transform waypoint = new GameObject().transform;
			waypoint.parent = route.transform;
			waypoint.localPosition = new Vector3(0f, 0f, 10f * i);
			// Each waypoint is turned 10 degrees more than the one before, so AssertCheckpointOn
			// can tell whether the checkpoint took the waypoint's rotation as well as its place.
			waypoint.rotation = Quaternion.Euler(0f, 10f * i, 0f);
			route.waypoints.Add(waypoint);
		}
		checkpoint = Add<ChekpointHandler>();
		checkpoint.container = route;
		checkpoint.gameObject.AddComponent<AudioSource>();
		checkpoint.scoreAnim = checkpoint.gameObject.AddComponent<Animation>();
		truck = Add<Collider>();
		truck.gameObject.tag = "Player";
	}

	private void AssertCheckpointOn(int waypoint)
	{
		// Vector3 and Quaternion Equals are approximate, so float error from the parent offset and
		// the Euler conversion does not fail these checks.
		Assert.Equal(route.waypoints[waypoint].position, checkpoint.transform.position);
		Assert.Equal(route.waypoints[waypoint].rotation, checkpoint.transform.rotation);
	}

	/// <summary>
	/// Each row gives a level and the waypoint its Start is expected to choose. 24 is the last of
	/// the 25.
	/// </summary>
	[Theory]
	[InlineData(2, 8)]
	[InlineData(16, 24)]
	[InlineData(22, 11)]
	public void CheckpointStartsOnTheLevelsWaypoint(int level, int waypoint)
	{
		LockingManagementMountain.LevelNumberM = level;
		Send(checkpoint, "Start");
		Assert.Equal(waypoint, checkpoint.currentPoint);
		AssertCheckpointOn(waypoint);
	}

	[Fact]
	public void DrivingThroughMovesTheCheckpointAndScoresUntilTheLast()
	{
		Application.loadedLevel = 1;
		ScoreManager score = Add<ScoreManager>();
		score.scoreText = Add<Text>();
		LockingManagementMountain.LevelNumberM = 0;
		// With LevelNumberM at 0, the test relies on Start leaving the preset 22, so two passes
		// reach 23 and then the last waypoint, 24.
		checkpoint.currentPoint = 22;
		Send(checkpoint, "Start");
		for (int next = 23; next < 25; next++)
		{
			Send(checkpoint, "OnTriggerEnter", truck);
			Assert.Equal(next, checkpoint.currentPoint);
			AssertCheckpointOn(next);
		}
		Assert.True(checkpoint.GetComponent<AudioSource>().isPlaying);
		Assert.Equal("Score", checkpoint.scoreAnim.lastPlayed);
		Assert.Equal("40", score.scoreText.text);

		// A pass on the last waypoint wraps currentPoint to 0, leaves the checkpoint on waypoint
		// 24 and adds no score.
		Send(checkpoint, "OnTriggerEnter", truck);
		Assert.Equal(0, checkpoint.currentPoint);
		AssertCheckpointOn(24);
		Assert.Equal(40, score.tempCountScores);
	}

	[Fact]
	public void OnlyThePlayerTriggersTheCheckpoint()
	{
		LockingManagementMountain.LevelNumberM = 1;
		Send(checkpoint, "Start");
		// A new collider keeps the default Untagged tag, so it is not the player.
		Send(checkpoint, "OnTriggerEnter", Add<Collider>());
		Assert.Equal(0, checkpoint.currentPoint);
		Assert.False(checkpoint.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void FinalTriggerSwapsTheCheckpointForTheFinalPoint()
	{
		DisableCheckpoint trigger = Add<DisableCheckpoint>();
		trigger.checkPoint = checkpoint.gameObject;
		trigger.finalPoint = Inactive();
		Send(trigger, "OnTriggerEnter", Add<Collider>());
		Assert.True(trigger.checkPoint.activeSelf);

		Send(trigger, "OnTriggerEnter", truck);
		Assert.False(trigger.checkPoint.activeSelf);
		Assert.True(trigger.finalPoint.activeSelf);
	}

	[Fact]
	public void ScoreCountsTheLevelAndTheSavedTotal()
	{
		Application.loadedLevel = 1;
		// The saved total becomes 100 + 20 + 50 − 30 = 140, while the level's text is expected to
		// read 20.
		PlayerPrefs.SetInt("HightScore", 100);
		ScoreManager score = Add<ScoreManager>();
		score.scoreText = Add<Text>();
		Send(score, "Start");
		Assert.Same(score, ScoreManager.Instance);
		score.AddScore(20);
		score.AddRewardedScore(50);
		score.MinusScore(30);
		Send(score, "Update");
		Assert.Equal("20", score.scoreText.text);
		Assert.Equal(140, PlayerPrefs.GetInt("HightScore"));
	}

	[Fact]
	public void MenuShowsTheTotalScore()
	{
		// The menu's total text is expected to show the saved 100 plus the added 20, which is 120,
		// at once and without an Update.
		PlayerPrefs.SetInt("HightScore", 100);
		ScoreManager score = Add<ScoreManager>();
		score.totalScores = Add<Text>();
		Send(score, "Start");
		score.AddScore(20);
		Assert.Equal("120", score.totalScores.text);
	}

	[Fact]
	public void BarTurnsTenDegreesAboutMinusZEachFrame()
	{
		RotateBar bar = Add<RotateBar>();
		// The expected Euler(0, 90, -20) is the 90 degree yaw followed by 20 degrees about the
		// bar's own Z, which is how Transform.Rotate composes.
		bar.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
		Send(bar, "Update");
		Send(bar, "Update");
		Assert.Equal(Quaternion.Euler(0f, 90f, -20f), bar.transform.rotation);
	}
}
