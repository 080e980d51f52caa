/*
 * Singleton that steps through CheckPoints in order, keeping only the current one active. It also
 * updates the mission text and turns on the guide arrow.
 */
using UnityEngine;
using UnityEngine.UI;

public class CPController : MonoBehaviour
{
    public Transform[] CheckPoints;
    public Transform currCP;
    public int CPCounter;

    public static CPController Instance;
    public Text missionText;
    public GameObject MissionTextBack;

    public GameObject UICAM;
    public GameObject Arrow;

    void Awake()
    {
        Instance = this;
        MissionTextBack.gameObject.SetActive(false);
    }

    public void StartCP()
    {
        CPCounter = 0;
        currCP = CheckPoints[CPCounter];
        currCP.gameObject.SetActive(true);
        Arrow.SetActive(true);

        Debug.Log(currCP.name);
        MissionTextBack.gameObject.SetActive(true);
        missionText.text = "exit the garage";
    }

    public void NextCP()
    {
        MissionTextBack.GetComponent<Animator>().SetTrigger("MissionChange");
        missionText.text = "drive to the checkpoint";
        currCP.gameObject.SetActive(false);
        // Callers keep CPCounter below the last index before calling; checkPointTrigger checks
        // this first.
        CPCounter++;
        currCP = CheckPoints[CPCounter];
        currCP.gameObject.SetActive(true);
    }
}
