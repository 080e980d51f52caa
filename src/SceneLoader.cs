/*
 * Loads scenes asynchronously behind a loading panel whose image fill shows progress. In build
 * index 0 the loader persists across loads and opens build index 1 at once; in other scenes it
 * only records the current index. Each request sets a target and starts a coroutine. Busy drops
 * new requests until that load finishes, and every finished load sets timeScale back to 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;
using System.Collections;

public class SceneLoader : MonoBehaviour
{
    private int SceneID;
    private string SceneName;

    [SerializeField]
    private Image loadImg;
    [SerializeField]
    private GameObject LoadPanel;

    public static SceneLoader Instance;

    /// <summary>
    /// True from a load request until its coroutine finishes; requests made meanwhile are ignored.
    /// </summary>
    private bool Busy;

    void Awake()
    {
        Instance = this; Busy = false;
    }

     void Start()
    {
        if (SceneManager.GetActiveScene().buildIndex == 0)
        {
            DontDestroyOnLoad(gameObject);
            SceneID = 1;
            loadImg.fillAmount = 0;
            LoadPanel.SetActive(false);
            StartCoroutine(AsyncLoadByID());
        }
        else
        {
            SceneID = SceneManager.GetActiveScene().buildIndex;
            loadImg.fillAmount = 0;
            LoadPanel.SetActive(false);
        }
    }

    public void LoadNextScene()
    {
        LoadLevelByID(SceneManager.GetActiveScene().buildIndex + 1);
    }
    public void LoadPreviousScene()
    {
        LoadLevelByID(SceneManager.GetActiveScene().buildIndex - 1);
    }

    public void LoadLevelByName(string sceneName = null)
    {
        if (!Busy)
        {
            Busy = true;
            
            // Objects tagged "canvas" are turned off before the load starts.
            foreach (var item in GameObject.FindGameObjectsWithTag("canvas"))
            {
                item.SetActive(false);
            }

            // Null, the default, means reload the active scene.
            if (sceneName == null)
            {
                sceneName = SceneManager.GetActiveScene().name;
            }
            loadImg.fillAmount = 0;

            SceneName = sceneName;
            StartCoroutine(AsyncLoadByName());
        }
    }

    public void LoadLevelByID(int sceneID)
    {
        if (!Busy)
        {
            Busy = true;

            loadImg.fillAmount = 0;

            SceneID = sceneID;
            StartCoroutine(AsyncLoadByID());
            
        }
    }

    IEnumerator AsyncLoadByName()
    {
        LoadPanel.SetActive(true);

        AsyncOperation operation = SceneManager.LoadSceneAsync(SceneName);

        while (!operation.isDone)
        {
            // Unity reports load progress only up to 0.9 before activation, so dividing by 0.9
            // maps it to 0–1; 0.45 gives a half-filled bar.
            float progress = operation.progress / 0.9f;

            loadImg.fillAmount = progress;
            yield return null;
        }

        LoadPanel.SetActive(false);

        Busy = false;
        // Undoes any slow motion or pause carried over from the scene being left.
        Time.timeScale = 1;
    }

    IEnumerator AsyncLoadByID()
    {
        LoadPanel.SetActive(true);

        AsyncOperation operation = SceneManager.LoadSceneAsync(SceneID);

        while (!operation.isDone)
        {
            float progress = operation.progress / 0.9f;

            loadImg.fillAmount = progress;
            yield return null;
        }

        LoadPanel.SetActive(false);

        Busy = false;
        Time.timeScale = 1;
    }

    public string GetCurrSceneName()
    {
        return SceneManager.GetActiveScene().name;
    }
}
