/*
 * Fills leaderboard labels either from values handed in through the public Show methods or from
 * values saved in PlayerPrefs. On enable it waits briefly; in non-local mode it then only finds
 * the accountManager on the object tagged "ACM", while in local mode it reads the saved bird
 * counts, current score and high scores itself.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections.Generic;

public class SetLeaderBoards : MonoBehaviour {
	
	public UILabel[] names_labels = new UILabel[10];
	public UILabel[] scores_labels  = new UILabel[10];
	public UILabel[] birdsCount;
	public UILabel playerScore_label;
	public UILabel playerRank_label;
	
	private string [] ACMNames;
	private string [] ACmScores;
	
	private accountManager acm_;
	
	public bool local;
	public GameObject[] youNames;
	
	
	public List<int> highScores = new List<int>();
	
	// Use this for initialization
	void OnEnable () {
		StartCoroutine(Call() );
	}
	private IEnumerator Call(){
		
		// Both branches wait 0.1 seconds after enable before running.
		yield return new WaitForSeconds(0.1f);
		
		if (! local) {
			acm_ = GameObject.FindGameObjectWithTag("ACM").GetComponent<accountManager> ();
		} else {
			ShowScoreAndRank();
		}
	}
	
	public void ShowScoreAndRank(string rank, string score, string[] names, string[] scores){
		
		playerScore_label.text = score;
		playerRank_label.text = rank;
		
		// Names, scores and both label arrays must each hold at least ten entries, or indexing
		// throws.
		for(int i=0; i<10; i++){
			
			names_labels[i].text = names[i];
			scores_labels[i].text = scores[i];
		}
		
		
	}
	public void ShowRank(string rank){
		playerRank_label.text = rank;
	}
	public void ShowScore(string score_){
		playerScore_label.text = score_;
	}
	
	public void ShowScoreAndRank(){
		
		birdsCount[0].text = PlayerPrefs.GetInt("bird_1").ToString();
		birdsCount[1].text = PlayerPrefs.GetInt("bird_2").ToString();
		birdsCount[2].text = PlayerPrefs.GetInt("bird_3").ToString();
		
		
		playerScore_label.text = PlayerPrefs.GetInt("currentScore").ToString();
		
		
		// Holds Base64 text of a BinaryFormatter-serialized List<int>; if nothing is saved,
		// highScores keeps its current contents.
		string serializedString = PlayerPrefs.GetString("HighScores");
		
		if ( !string.IsNullOrEmpty(serializedString))
		{
			BinaryFormatter binaryFormatter = new BinaryFormatter();
			MemoryStream memoryStream = new MemoryStream(System.Convert.FromBase64String(serializedString));
			highScores = binaryFormatter.Deserialize(memoryStream) as List<int>;
			
		}
		
		List<int> newestFirst = new List<int>(highScores);
		// Reverses a copy so highScores keeps its stored order; stored [5, 9, 3] shows 3, 9, 5.
		newestFirst.Reverse();
		
		int count = newestFirst.Count;
		// Capped at the ten label slots; unused slots keep their previous text.
		if(count>10) count = 10;
		

		for(int i=0; i<count; i++){
			scores_labels[i].text = newestFirst[i].ToString();
		}
		
	}
	
	
}
