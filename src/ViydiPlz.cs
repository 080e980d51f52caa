/*
 * Button handler that loads the named scene through SceneLoader, or logs a message when there is
 * no loader.
 */
using UnityEngine;

public class ViydiPlz : MonoBehaviour {
	public void VihodVGarazh (string levelName) {
        if (SceneLoader.Instance != null)
        {
            SceneLoader.Instance.LoadLevelByName(levelName);
        }
        else
        {
            Debug.Log("ti daun blyat");
        }
	}
}
