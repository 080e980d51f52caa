/*
 * Holds the Maneken object that the ejection and garage scripts hide.
 */
using UnityEngine;

public class CarManeken : MonoBehaviour {

	public GameObject Maneken;

	void Start() {
		

	}

	void Update() {
		
	}


}
