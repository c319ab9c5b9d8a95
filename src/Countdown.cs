/*
 * Counts timeLeft down by frame time and shows the whole seconds left, or a time-out message, on
 * the attached GUI text.
 */
using UnityEngine;

public class Countdown : MonoBehaviour {
	public float timeLeft = 50.0f;
	
	public void Update () {
		timeLeft -= Time.deltaTime;
		if (timeLeft <= 0) guiText.text = "You ran out of time";
		else guiText.text = "Time left = "+(int)timeLeft +" seconds";
	}

}
