/*
 * Reports the car's z to the crash-test controller once, 1.5 s after touching a "Finish"-tagged
 * object or 5 s after start, whichever timer ends first, with FirstCol blocking later reports.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FallDetection : MonoBehaviour {

	private bool FirstCol;

	void OnCollisionEnter(Collision other)
	{
		if(!FirstCol && other.transform.tag == "Finish")
		{
			StartCoroutine(GameEnd(1.5f));
		}
	}

	// Use this for initialization
	void Start () 
	{
		StartCoroutine(GameEnd(5f));
	}

	IEnumerator GameEnd(float time)
	{
		yield return new WaitForSeconds(time);
		if(!FirstCol)
		{
			FirstCol = true;
			CrashTestGameController.Instance.ImpactStats(transform.position.z);
			Debug.Log("game end by timer");
		}
	}
}
