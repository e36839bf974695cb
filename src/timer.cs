/*
 * Counts max_time down once per second, updates the minute and second labels, and calls finishGame
 * when it reaches zero.
 */
using UnityEngine;
using System.Collections;

public class timer : MonoBehaviour {
    public huntedBirds huntedBirds_;
    public UILabel secound_lb;
    public UILabel minutes_lb;
    public int max_time=300;
    private int realGameTime;
	// Use this for initialization
	void Start () {
        StartCoroutine(CountDown());
	}

    IEnumerator CountDown()
    {
        yield return new WaitForSeconds(1.0f);
        max_time--;
        realGameTime++;

        // For example, 245 seconds left gives 4 minutes and 5 seconds; seconds are shown without
        // zero-padding.
        int min = max_time / 60;
        int sec = max_time % 60;
        minutes_lb.text = min.ToString();
        secound_lb.text = sec.ToString();
        if (max_time > 0)
        {
            // Each tick starts a new coroutine rather than looping in this one.
            StartCoroutine(CountDown());
        }
        else
        {
            
            huntedBirds_.finishGame();
        }


    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
