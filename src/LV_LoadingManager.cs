/*
 * Shows or hides a loading overlay by toggling its parent object, canvas and raycaster. Hiding
 * waits until UINavigationManager reports no active popups, unless there is no
 * UINavigationManager. OnLoadingDisabled is raised once the overlay is hidden.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using WELDALOR;
using UnityEngine;
using UnityEngine.UI;

public class LV_LoadingManager : SceneSingleton<LV_LoadingManager> {

    public Canvas canvas;
    public GraphicRaycaster raycaster;
    public GameObject parent;
    public static Action OnLoadingDisabled;


    public void ToggleLoading(bool state)
    {
        if (state)
            StartCoroutine(_ToggleLoading(state));
        else
		{
            if (UINavigationManager.Instance == null)
            {
                StartCoroutine(_ToggleLoading(state));
            }

            else
			{
                IEnumerator Batata()
                {
                    yield return new WaitUntil(() => UINavigationManager.Instance.ActivePopups == 0);
                    yield return _ToggleLoading(state);
                }

                StartCoroutine(Batata());
			}
        }
    }


    IEnumerator _ToggleLoading(bool state)
    {
         // With no parent, the coroutine waits to the end of the frame and checks once more; if
         // the parent is still null, it is skipped.
         if (parent != null)
                parent.SetActive(state);
         else
         {
            yield return new WaitForEndOfFrame();
            if (parent != null)
                parent.SetActive(state);
         }     

        if (canvas != null)
            canvas.enabled = state;

        if(raycaster != null)
        raycaster.enabled = state;

        // Only hiding raises the event; showing the overlay never does.
        if(state == false)
        {
            OnLoadingDisabled?.Invoke();
        }
    }
}
