/*
 * A MonoBehaviour with a private coroutine helper that waits before running a callback.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using System;


public class MainManager : MonoBehaviour
{
    private IEnumerator DelayAction(float dTime, Action callback)
    {
        // The wait uses scaled game time, so a timeScale of zero stalls the callback.
        yield return new WaitForSeconds(dTime);
        callback();
    }
}
