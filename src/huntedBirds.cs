using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

/// <summary>
/// Sits on the root above the birds: counts the hits on each kind of bird and, when the game ends,
/// saves what the score scene reads.
/// </summary>
public class huntedBirds : MonoBehaviour {
	public int[] birdPoints = { 10, 20, 30 };
	public int[] hunted = new int[3];
	public int score;

	public void AddScore(int index) {
		hunted[index]++;
		score += birdPoints[index];
	}

	public void finishGame() {
		PlayerPrefs.SetInt("bird_1", hunted[0]);
		PlayerPrefs.SetInt("bird_2", hunted[1]);
		PlayerPrefs.SetInt("bird_3", hunted[2]);
		PlayerPrefs.SetInt("currentScore", score);
		if (score > PlayerPrefs.GetInt("mainscore")) PlayerPrefs.SetInt("mainscore", score);

		// HighScores is a Base64 string of a binary-serialized List<int>, as SetLeaderBoards reads it.
		BinaryFormatter binaryFormatter = new BinaryFormatter();
		List<int> highScores = new List<int>();
		string serializedString = PlayerPrefs.GetString("HighScores");
		if (!string.IsNullOrEmpty(serializedString)) {
			highScores = binaryFormatter.Deserialize(new MemoryStream(System.Convert.FromBase64String(serializedString))) as List<int>;
		}
		highScores.Add(score);
		MemoryStream memoryStream = new MemoryStream();
		binaryFormatter.Serialize(memoryStream, highScores);
		PlayerPrefs.SetString("HighScores", System.Convert.ToBase64String(memoryStream.ToArray()));

		Application.LoadLevel("scoreScene");
	}
}
