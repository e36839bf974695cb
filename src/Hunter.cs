/*
 * Drives the hunter's bow: holding "e" readies an arrow and releasing it fires. Update calls
 * TackArrow, which calls ready; ready creates an arrow parented under instantiatePos and sets
 * catch_. Fire then runs Shot, which throws that arrow with the current wind, rolls the next wind
 * and spends one ammo. FixedUpdate raises playerLevel, widening the wind range. catch_ and
 * shotTime gate each draw-and-fire cycle, and goToIdle loops idle animations only while idleTime
 * stays true.
 */
using UnityEngine;
using System.Collections;

public class Hunter : MonoBehaviour {

	public int arrowNumber;
	public Transform instantiatePos;
	public GameObject newArrow;
	public bool catch_;
	float arrowPower;
	float timeToPower;
	public GameObject[] arrowArray = new GameObject[3];
	public UISprite windSprite;

	public int randomWind;
	public int playerLevel;
	public ammuButtons[] ammuButtons;
	public huntedBirds huntedBirds_;

	bool shotTime;
	bool idleTime;

	string language;
	string noWindText;

	float timeToAddLevel;
	public int all_Arrow_Shot;

	void Start () {

		animation["idle"].speed = 0.2f;
		animation["idle2"].speed = 0.2f;
		animation["delay"].speed = 0.2f;

		language = PlayerPrefs.GetString("language");
		if(language == "english"){
			noWindText = "nowinden";
		}
		else{
			noWindText = "noWindFa";
		}
		windSprite.spriteName = noWindText;

		shotTime = true;
		idleTime = true;
		playerLevel = 0;

		StartCoroutine(goToIdle());

	}

	void Update () {

		if (Input.GetKeyDown ("e") ) {

			TackArrow ();
			
		}

		if ( Input.GetKeyUp ("e") ) {

			Fire ();

		}

	}

	void FixedUpdate()
	{
		// Every 5 seconds of fixed time, playerLevel rises by one, up to 10.
		if(Time.fixedTime > timeToAddLevel+5)
		{
			if(playerLevel < 10)playerLevel++;
			timeToAddLevel = Time.fixedTime;
		}
	}

	public void TackArrow(){

		// A new arrow is not allowed while one is held or while the post-shot delay runs.
		if( !catch_ && shotTime)
		{
			ready();

		}

	}

	public void Fire(){

		if(catch_)
		{
			StartCoroutine( Shot() );
		}

	}

	public void ready(){
		if(ammuButtons[arrowNumber].ammuCount > 0){

			idleTime = false;
			animation.Stop();
			animation["ready"].speed = 7;
			animation.Play("ready");

			catch_ = true;
			newArrow = (GameObject)Instantiate( arrowArray[arrowNumber], instantiatePos.position, instantiatePos.rotation );
			newArrow.transform.parent = instantiatePos;

			all_Arrow_Shot++;
		}
		else if(ammuButtons[0].ammuCount > 0 || ammuButtons[1].ammuCount > 0 || ammuButtons[2].ammuCount > 0)
		{
			arrowNumber++;
			if(arrowNumber > 2)arrowNumber = 0;
			ready();
		}
		// This also runs once per recursion level, so the last call leaves the sprites matching
		// the final slot.
		ThisButton(arrowNumber);

	}

	public IEnumerator Shot()
	{

		// The arrow is not released until the draw animation has finished.
		while( animation.IsPlaying("ready") )
		{
			yield return null; 
		}

		animation.Stop();
		shotTime = false;
		arrowPower = 15;
			
		animation["shot"].speed = 2;
		animation.CrossFade("shot");
			
		catch_ = false;

		// The arrow takes the wind already shown on screen; the roll below sets the wind for the
		// next shot. Random.Range with ints excludes the upper bound, so the result is from
		// -playerLevel to playerLevel-1; at level 0 it is 0.
		newArrow.GetComponent<arrow>().ThrowArrow(arrowPower , randomWind);
		randomWind = UnityEngine.Random.Range(-playerLevel , playerLevel);
		if(randomWind<-10)randomWind = -10;
		else if(randomWind>10)randomWind = 10;
		if(randomWind == 0)windSprite.spriteName = noWindText;
		else windSprite.spriteName = randomWind+"";
		ammuButtons[arrowNumber].ChangeAmmuCount(-1);

		audio.Play();

		//if ammo = 0
		if(ammuButtons[0].ammuCount <= 0 && ammuButtons[1].ammuCount <= 0 && ammuButtons[2].ammuCount <= 0)
		{
			// Finish checks the ammo again after 3 seconds, so ammo added in the meantime, for
			// example through AddAmmo, prevents the game ending.
			StartCoroutine(Finish());
		}

		yield return new WaitForSeconds(0.5f);

		shotTime = true;
		idleTime = true;
		StartCoroutine(goToIdle());

	}
	
	IEnumerator goToIdle(){
		animation.Stop();
		// A value of 0 out of 0–3 picks idle2 about one time in four.
		int rnd = UnityEngine.Random.Range(0 , 4);
		if(rnd == 0)
		{
			animation.Play("idle2");
			while(animation["idle2"].time < animation["idle2"].length)
			{
				yield return null; 
			}
		}
		else
		{
			animation.Play("idle");
			while(animation["idle"].time < animation["idle"].length)
			{
				yield return null; 
			}
		}

		// ready clears idleTime, which ends this loop once the current clip finishes.
		if (idleTime)
		{
			StartCoroutine(goToIdle());
		}
	}

	IEnumerator Finish()
	{
		yield return new WaitForSeconds(3);
		
		if(ammuButtons[0].ammuCount <= 0 && ammuButtons[1].ammuCount <= 0 && ammuButtons[2].ammuCount <= 0){
			
			huntedBirds_.finishGame();
		}
	}

	public void AddAmmo(int index)
	{
		ammuButtons[index].ChangeAmmuCount(4);
	}

	public void ThisButton(int ammuIndex)
	{
		// All three sprites are set on ammuButtons[0]'s buttons. Slot 1 uses the kaman3 sprite and
		// slot 2 uses kaman2.
		if(ammuIndex == 0)
		{
			ammuButtons[0].uiAmmuButtons[0].normalSprite = "kaman1";
			ammuButtons[0].uiAmmuButtons[1].normalSprite = "kaman3_off";
			ammuButtons[0].uiAmmuButtons[2].normalSprite = "kaman2_off";
		}
		else if(ammuIndex == 1)
		{
			ammuButtons[0].uiAmmuButtons[0].normalSprite = "kaman1_off";
			ammuButtons[0].uiAmmuButtons[1].normalSprite = "kaman3";
			ammuButtons[0].uiAmmuButtons[2].normalSprite = "kaman2_off";
		}
		else
		{
			ammuButtons[0].uiAmmuButtons[0].normalSprite = "kaman1_off";
			ammuButtons[0].uiAmmuButtons[1].normalSprite = "kaman3_off";
			ammuButtons[0].uiAmmuButtons[2].normalSprite = "kaman2";
		}
	}

}
