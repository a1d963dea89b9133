/*
 * When Play01 is called, asks the admobdemo on the object named ADS to show a video. If that
 * returns false, BaseUI slides to the centre, stays for about 120 frames, then eases back toward y
 * -1000. Without an ADS object, Play01 does nothing.
 */
using UnityEngine;

public class MoviePlay : MonoBehaviour {

    admobdemo ADB;
    GameObject Base;
    bool canPlay;
    public Transform BaseUI;
    bool ShowUI;
    int time;

    void Start()
    {

        ShowUI = false;
        Base=  GameObject.Find("ADS");
        if(Base!=null)
        ADB = Base.GetComponent<admobdemo>();

    }

    public void Play01() {
        if(ADB!=null)
        {   
        //播放视频广告
        canPlay = ADB.ShowVideo02();
        if (canPlay)
        {
            ShowUI = false;

        }
        else
        {
            ShowUI = true;
        }
        }
    }

    private void Update()
    {
        if (ShowUI)
        {
            time++;
            BaseUI.localPosition = Vector3.Lerp(BaseUI.localPosition, Vector3.zero, 0.1f);
            if (time > 120)
            {
                ShowUI = false;
            }
        }
        else
        {
            time = 0;
            BaseUI.localPosition = Vector3.Lerp(BaseUI.localPosition, Vector3.up * -1000, 0.1f);
        }
    }
}
