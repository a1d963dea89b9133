// Stand-in for the ad plug-in: there is no ad network here, so no video is ever shown.
using UnityEngine;

public class admobdemo : MonoBehaviour
{
    /// <summary>Answers whether a video could be shown.</summary>
    public bool ShowVideo02() => false;

    public void ShowVideo() => print("No video ad to show");
}
