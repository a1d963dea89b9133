/*
 * Loads a scene in the background while spinning a transform, and holds activation until a counter
 * catches up. Start recenters VR tracking and begins loading; Update advances mProgress one step
 * per frame toward the load percentage, activating the scene at 100.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.XR;

public class LoadingLevel : MonoBehaviour
{
    public string LevelName;
    float progress = 0f;
    public UnityEngine.UI.Text Sli;
    int mCur;
    int mProgress;
    AsyncOperation mAsync;
    bool Open;
    public bool IsStart;
    public Transform BB;
    float Rot;
    IEnumerator Start()
    {
        InputTracking.Recenter();
        Rot = 0;
        if (IsStart == true)
        {
            mAsync = SceneManager.LoadSceneAsync("Base");
            print("Base");

        } else
        {
            // Falls back to LevelName when no "Level" key is saved.
            mAsync = SceneManager.LoadSceneAsync(PlayerPrefs.GetString("Level", LevelName));
            print(PlayerPrefs.GetString("Level", LevelName));
        }
        mAsync.allowSceneActivation = false;

        yield return mCur;
    }
    public void Update()
    {
        Rot -= 0.3f;
        BB.localRotation = Quaternion.Euler(new Vector3(0,0, Rot));

        mCur = Convert.ToInt32(mAsync.progress * 100f);
        // With activation held, Unity's load progress stops at 0.9, so 90 counts as done;
        // otherwise mProgress could never reach 100.
        if (mCur == 90)
        {
            mCur = 100;
        }
        if (mProgress == 100)
        {
            mAsync.allowSceneActivation = true;
        }else if(mProgress < mCur)
        {
            // One step per frame, so activation takes at least 100 frames.
            mProgress++;
        }
    }
}
