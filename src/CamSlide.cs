/*
 * Slides the camera along z toward a target after StartSlide sets that target and turns sliding
 * on, moving SlideSpeed units per second. Once the camera's z equals the target's z, Update ends
 * the round through whichever game controller instance exists, and it repeats this on each later
 * frame.
 */
using UnityEngine;

public class CamSlide : MonoBehaviour {
	public static CamSlide Instance;
	public Transform startPos;
	public Transform endPos;
	public bool sliding;
	[Range(1,50)] public float SlideSpeed;
	[Range(1,50)] public float DistanceToManeken=5;

	void Awake() 
	{
		Instance=this;
	}

	void Update ()
	{
		if (transform.position.z != endPos.position.z)
		{
			if (sliding)
			{
				Vector3 temp=new Vector3(transform.position.x,transform.position.y,endPos.position.z-DistanceToManeken);
				transform.position=Vector3.MoveTowards(transform.position,temp,SlideSpeed*Time.deltaTime);
			}
		}
		else 
		{
			if (ManyWallsCTGameController.Instance!=null)
			{
				ManyWallsCTGameController.Instance.ShowRoundStat();
			}

			if (CrashTestGameController.Instance!=null)
			{
				
				CrashTestGameController.Instance.speed=0;
				CrashTestGameController.Instance.ImpactStats(0);
			}
			Debug.Log("gameEnd");
		}
	}
	
	public void StartSlide(Transform target)
	{
		endPos=target;
		// Moves the passed Transform itself back by DistanceToManeken, so the scene object is
		// shifted, not a copy.
		endPos.position=new Vector3(endPos.position.x,endPos.position.y,endPos.position.z-DistanceToManeken);
		sliding=true;
	}
}
