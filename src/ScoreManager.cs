/*
 * Keeps a score saved in PlayerPrefs, loaded in Start and changed through the add and subtract
 * methods. Each change, and each frame through Update, refreshes a text label and saves the score
 * again.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour
{
	private static ScoreManager _instance;

	public int score;

	public int tempCountScores;

	public Text scoreText;

	public Text totalScores;

	public static ScoreManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = UnityEngine.Object.FindObjectOfType<ScoreManager>();
			}
			return _instance;
		}
	}

	private void Start()
	{
		score = PlayerPrefs.GetInt("HightScore");
	}

	private void Update()
	{
		UpdateScore();
	}

	public void AddScore(int newScoreValue)
	{
		tempCountScores += newScoreValue;
		score += newScoreValue;
		UpdateScore();
	}

	public void AddRewardedScore(int newScoreValue)
	{
		score += newScoreValue;
		UpdateScore();
	}

	public void MinusScore(int newvalue)
	{
		score -= newvalue;
		UpdateScore();
	}

	private void UpdateScore()
	{
		// Scene index 0 shows the saved total, while any later scene shows only the points added
		// through AddScore.
		if (Application.loadedLevel > 0)
		{
			scoreText.text = tempCountScores.ToString();
		}
		else if (Application.loadedLevel <= 0)
		{
			totalScores.text = score.ToString();
		}
		PlayerPrefs.SetInt("HightScore", score);
		PlayerPrefs.Save();
	}
}
