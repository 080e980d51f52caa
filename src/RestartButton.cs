/*
 * Reloads the active scene by passing its name to SceneLoader.
 */
using UnityEngine;

public class RestartButton : MonoBehaviour
{
    public void RestartScene()
    {
        SceneLoader.Instance.LoadLevelByName(SceneLoader.Instance.GetCurrSceneName());
    }
}
