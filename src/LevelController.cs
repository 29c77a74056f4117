using UnityEngine;

/// <summary>
/// Controls the overall state and lifecycle of a level within the game.
/// This class activates the current level and starts it.
/// </summary>
public class LevelController : MonoBehaviour
{
    /// <summary>
    /// An array of potential levels that can be shown and played.
    /// Set in the unity inspector.
    /// </summary>
    public Level[] Levels;

    /// <summary>
    /// MonoBehaviour lifecycle event function called when the object is enabled.
    /// Starts the level identified by the static class DataCentre and its member CurrentLevel.
    /// </summary>
    void OnEnable ()
    {
        // Starts whichever level DataCentre.CurrentLevel selects each time this controller is
        // enabled.
        Startlevel();
    }
    private void OnDisable()
    {
        // Hides every level on disable so only the one chosen by the next Startlevel is active.
        foreach(Level level in Levels)
        {
            level.gameObject.SetActive(false);
        }
        
    }

    /// <summary>
    /// A method to start the current level identified by CurrentLevel member.
    /// </summary>
    public void Startlevel()
    {
        // CurrentLevel must be a valid index into Levels; the level object is activated before the
        // manager is told the level started.
        Levels[DataCentre.CurrentLevel].gameObject.SetActive(true);
        GameManager.Instance.LevelStart();
    }
}
