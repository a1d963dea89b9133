/*
 * Slides a panel horizontally between its start x and the x given by H, easing 4% of the gap per
 * frame, so it moves more slowly than NameTag. UPUP and DownDown only flip the direction; this
 * class never changes Tshow's text.
 */
using UnityEngine;
using UnityEngine.UI;

public class NameTag2 : MonoBehaviour
{

    Vector3 HighPos;
    Vector3 LowPos;
    public float H;
    public float L;
    public bool isDown;
    public Text Tshow;
    int timetag;
    void Start()
    {

        isDown = true;
        HighPos = transform.localPosition;
        HighPos.x = H;
        LowPos = transform.localPosition;
        L = LowPos.x;
    }

    public void UPUP()
    {
        isDown = false;
    }
    public void DownDown()
    {
        isDown = true;
    }
    void Update()
    {

        if (isDown)
        {
            timetag = 0;
            transform.localPosition = Vector3.Lerp(transform.localPosition, LowPos, 0.04f);
        }
        else
        {
            transform.localPosition = Vector3.Lerp(transform.localPosition, HighPos, 0.04f);
        }

    }
}
