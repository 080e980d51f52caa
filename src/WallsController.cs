using UnityEngine;

/// <summary>
/// Counts the garage walls the player has destroyed.
/// </summary>
public class WallsController : MonoBehaviour
{
    public static WallsController Instance;
    public int destructedWalls;

    void Awake()
    {
        Instance = this;
    }

    public void WallDestructed()
    {
        destructedWalls++;
        Debug.Log("walls destroyed: " + destructedWalls);
    }
}
