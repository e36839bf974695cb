using UnityEngine;

public class SetStatePanelInfo : MonoBehaviour {

	public accountManager acm_;
	
	public UILabel nameUiLB;
	public UILabel highScorLB;
	public UILabel rankLB;
	
	// Use this for initialization
	void OnEnable () {
	
		//check if the player is logged in
		if(acm_.recivedName != string.Empty){
			nameUiLB.text = acm_.recivedName;
			highScorLB.text = acm_.recivedScore.ToString();
			rankLB.text = acm_.recivedRank.ToString();
			
		} else {
			//get your local score
			int myscore =  PlayerPrefs.GetInt("mainscore") ;
			print(myscore);
			
			highScorLB.text = myscore.ToString();
			// Rank 0 marks a guest who only has a local best score.
			rankLB.text = "0";
			nameUiLB.text = "Gust";
			// Once set, the next enable takes the logged-in branch.
			acm_.recivedName = "Gust";
		}
	}
}
