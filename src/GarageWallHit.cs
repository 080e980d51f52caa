/*
 * Reports every collision on this object to WallsController.WallDestructed, with no once-only
 * guard.
 */
using UnityEngine;

public class GarageWallHit : MonoBehaviour {


	void OnCollisionEnter() {

		WallsController.Instance.WallDestructed ();

	}
}
