/*
 * Ejects the ragdoll driver from the player car on its first collision with a "wall"-tagged
 * object, or whenever Space is pressed. It also stores the car's speed in CrashTestGameController
 * on the first trigger entered. Ejection slows time to 0.4, hides the crash-test UI and seated
 * figures, swaps the RCC camera for the follow camera and launches the ragdoll using the car's
 * speed.
 */
using UnityEngine;

public class impactBehaviour : MonoBehaviour {



    public GameObject driver;
    public Character ejectedDriver;
    public Transform impactCamPivot;
    Vector3 wallPos;


    public CrashTestGameController GameController;

    private bool firstCollision;

    public CameraFollow CamFol;

    private bool check;

    public float force_mult = 0.9f;



    void Start() {

        // Requires an object tagged "GameController" that carries CrashTestGameController; later
        // code uses the static Instance instead.
        GameController = GameObject.FindGameObjectWithTag("GameController").GetComponent<CrashTestGameController>();

    }

    void Update() {


        // Space ejects with no once-only guard, unlike the wall collision.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            EjectDriver();
        }


    }

    public void OnCollisionEnter(Collision collision) {
        // Only the first wall hit ejects.
        if (!firstCollision && collision.gameObject.tag == "wall") {
            firstCollision = true;

            EjectDriver();


        }
    }

    void OnTriggerEnter() {
        if (!check) {
            // Only the first trigger entered stores the speed.
            CrashTestGameController.Instance.speed = GetComponent<RCC_CarControllerV3>().speed;
            check = true;
        }

    }

    public void EjectDriver() {

        Time.timeScale = 0.4f;
        CrashTestGameController.Instance.controls.SetActive(false);
        CrashTestGameController.Instance.dashboard.SetActive(false);
        CrashTestGameController.Instance.rangeSlider.SetActive(false);
        CrashTestGameController.Instance.pauseBtn.SetActive(false);



        GetComponent<CarManeken>().Maneken.SetActive(false);

        if (FindObjectOfType<RCC_Camera>())
        {
            FindObjectOfType<RCC_Camera>().cameraMode = RCC_Camera.CameraMode.TOP;
            FindObjectOfType<RCC_Camera>().gameObject.SetActive(false);
            CamFol.gameObject.SetActive(true);
            CamFol.target = ejectedDriver.hips.transform;
        }


        // driver is optional; the Maneken is hidden either way.
        if (driver != null)
        {
            driver.SetActive(false);
        }


        ejectedDriver.gameObject.SetActive(true);

        ejectedDriver.transform.parent = null;
        ejectedDriver.transform.position = new Vector3(ejectedDriver.transform.position.x, ejectedDriver.transform.position.y, ejectedDriver.transform.position.z + 5);

        // Same launch as ejectManeken, but with a default force_mult of 0.9: for a level car at
        // speed 100, the forward part is 90 and the upward part 63.
        ejectedDriver.hips.velocity = (transform.forward.normalized + new Vector3(0, 0.7f, 0)) * GetComponent<RCC_CarControllerV3>().speed * force_mult;

        CamSlide.Instance.StartSlide(ejectedDriver.hips.transform);

    }

}
