using UnityEngine;

/// <summary>
/// Opens the level-select panel when the garage race ends.
/// </summary>
public class MenuManager : MonoBehaviour
{
    public static MenuManager Instance;
    public GameObject levelSelectPanel;

    void Awake()
    {
        Instance = this;
    }

    public void LevelSelect()
    {
        levelSelectPanel.SetActive(true);
    }
}
