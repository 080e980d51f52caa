/*
 * Slides a camera along z to endPos at SlideSpeed units per second once sliding is set, then asks
 * the many-walls controller for round stats each frame its z matches.
 */
using UnityEngine;

public class CameraSlide : MonoBehaviour {
	
	public Transform startPos;
	public Transform endPos;
	public bool sliding;
	[Range(1,10)] public float SlideSpeed;

	void Update ()
	{
		if (transform.position.z != endPos.position.z)
		{
			if (sliding)
			{
				Vector3 temp=new Vector3(transform.position.x,transform.position.y,endPos.position.z);
				transform.position=Vector3.MoveTowards(transform.position,temp,SlideSpeed*Time.deltaTime);
			}
		}
		else 
		{
			if (ManyWallsCTGameController.Instance!=null)
			{
				ManyWallsCTGameController.Instance.ShowRoundStat();
			}
			Debug.Log("gameEnd");
		}
	}
	
	public void StartSlide(Transform target)
	{
		endPos=target;
		// Time.timeScale persists, so earlier slow motion is cleared before sliding.
		Time.timeScale = 1;
		sliding=true;
	}
	public void StartSlide()
	{
		Time.timeScale = 1;
		sliding=true;
	}
}
