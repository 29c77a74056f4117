using UnityEngine;
using System.Collections;

/// <summary>
/// Base class of all the story controllers derived from <see cref="MonoBehaviour"/>.
/// This class declares a number of virtual methods which can be overriden to provide
/// story flow control.
/// </summary>
public class LevelStoryController : MonoBehaviour 
{
    /// <summary>
    /// Set by NextTask and polled by story coroutines; each wait must clear it again, or the next
    /// WaitUntil passes at once.
    /// </summary>
    public bool Next;

    /// <summary>
    /// Starts the story by calling TaskList coroutine.
    /// </summary>
    public void StartStory()
    {
        // The coroutine runs on this component, so disabling it stops the story.
        StartCoroutine(TaskList());
    }

    /// <summary>
    /// A method that can be called to move to the next story item.
    /// </summary>
    public virtual void NextTask()
    {
        Next = true;
    }

    /// <summary>
    /// A base implementation of the Coroutine which can be overriden
    /// to provide the story flow control.
    /// </summary>
    public virtual IEnumerator TaskList()
    {
        // Default story just waits briefly and ends without completing the level.
        yield return new WaitForSeconds(0.100f);
    }

    /// <summary>
    /// Base implementation of the level revival.
    /// You should override this method to implement a proper revival strategy.
    /// </summary>
    public virtual void ReviveLevel()
    {

    }
}
