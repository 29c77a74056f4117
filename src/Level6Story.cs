/*
 * Drives level 6 as a two-step coroutine. The camera first follows the tank. After a signal, the
 * tank is swapped for a flying helicopter with copter controls. A second signal completes the
 * level.
 */
using System;
using System.Collections;
using UnityEngine;
using Object = UnityEngine.Object;

public class Level6Story : LevelStoryController
{
    #region Script Reference

    SmoothFollow s;

    #endregion

    #region GameObject Reference

    public GameObject Tank1;
    public GameObject CarControls;
    public GameObject CopterControls;
    public GameObject EmptyHeliCopter;
    public GameObject HeliCopter;

    #endregion

    private void OnEnable()
    {
        // Caches the main camera's follow script when the component is enabled; TaskList uses it
        // from its first line.
        s = Camera.main.gameObject.GetComponent<SmoothFollow>();
    }

    #region TaskRoutine

    public override IEnumerator TaskList()
    {
        s.target = Tank1.transform;
        s.Tank();
       
        MenuManager.Instance.popUp.ActivatePopup("Load Tank into Army Copter.");
        
        yield return new WaitUntil(() => Next);
        // Resetting Next here means the next wait needs a fresh signal instead of passing at once.
        Next = false;
        Tank1.SetActive(false);
        CarControls.SetActive(false);
        CopterControls.SetActive(true);
        EmptyHeliCopter.SetActive(false);
        MenuManager.Instance.popUp.ActivatePopup("Take Copter to Army Alpha Base");
        HeliCopter.SetActive(true);
        s.target = HeliCopter.transform;
        s.HeliCopter();

        yield return new WaitUntil(() => Next);
        Next = false;
        GameManager.Instance.LevelComplete();
    }
    
    #endregion
}
