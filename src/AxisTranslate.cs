/*
 * Moves the object back and forth along one world axis between its starting position and a point
 * travelDistance away, pausing at each end. Start fixes both end points, then four coroutines form
 * a loop: wait at A, travel to B, wait at B, travel back. Each starts the next when its timer runs
 * out, so only one runs at a time.
 */
using UnityEngine;
using System.Collections;

public class AxisTranslate : MonoBehaviour {
	public enum TranslationAxis {X, Y, Z};
	
	protected Vector3 pointA;
	protected Vector3 pointB;

	public float pointATime = 5.0f;
	public float pointBTime = 5.0f;
	public float travelTime = 5.0f;
	public float travelDistance = 10.0f;
	public TranslationAxis translationAxis = TranslationAxis.Y;
	
	void Start () {
		pointA = transform.position;
		switch(translationAxis)
		{
			case TranslationAxis.X:
				// Offsets are along world axes, not the object's local axes, and travelDistance
				// can be negative to go the other way.
				pointB = transform.position + Vector3.right * travelDistance;
				break;
			case TranslationAxis.Y:
				pointB = transform.position + Vector3.up * travelDistance;
				break;
			case TranslationAxis.Z:
				pointB = transform.position + Vector3.forward * travelDistance;
				break;
		}
		StartCoroutine(PointAState());
	}

	IEnumerator PointAState()
	{
		float timer = pointATime;
		while(timer > 0.0f)
		{
			timer -= Time.deltaTime;
			// Yielding 0 resumes this coroutine on the next frame, so the timer counts real frame
			// time.
			yield return 0;
		}
		StartCoroutine(TravelABState());
	}
	
	IEnumerator TravelABState()
	{
		float timer = travelTime;
		while(timer > 0.0f)
		{
			// t falls from 1 to 0 as the timer runs down, moving from pointA toward pointB; with
			// travelTime 5 and timer 2.5, t is 0.5 and the object sits midway.
			transform.position = Vector3.Lerp(pointB, pointA, timer/travelTime);
			timer -= Time.deltaTime;
			yield return 0;
		}
		StartCoroutine(PointBState());
	}
	
	IEnumerator PointBState()
	{
		float timer = pointBTime;
		while(timer > 0.0f)
		{
			timer -= Time.deltaTime;
			yield return 0;
		}
		StartCoroutine(TravelBAState());
	}
	
	IEnumerator TravelBAState()
	{
		float timer = travelTime;
		while(timer > 0.0f)
		{
			transform.position = Vector3.Lerp(pointA, pointB, timer/travelTime);
			timer -= Time.deltaTime;
			yield return 0;
		}
		StartCoroutine(PointAState());
	}
}
