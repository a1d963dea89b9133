/*
 * Slides a label between its start height and the height H. UPUP sets the text and raises the
 * label, while DownDown blanks the text and lowers it. Update eases 10% of the gap per frame.
 * Start overwrites L with the start height.
 */
using UnityEngine;
using UnityEngine.UI;
public class NameTag : MonoBehaviour {
    Vector3 HighPos;
    Vector3 LowPos;
    public float H;
    public float L;
    bool isDown;
    public Text Tshow;
    void Start()
    {
        Tshow.text = " ";
        isDown = true;
        HighPos = transform.localPosition;
        HighPos.y = H;
        LowPos = transform.localPosition;
        L = LowPos.y;
    }

    public void UPUP(string AA)
    {
        isDown = false;
        Tshow.text = AA;
    }
    public void DownDown()
    {
        isDown = true;
        Tshow.text = " ";
    }
    void Update()
    {
        if (isDown)
        { transform.localPosition = Vector3.Lerp(transform.localPosition, LowPos, 0.1f); }
        else
        {
            transform.localPosition = Vector3.Lerp(transform.localPosition, HighPos, 0.1f);
        }

    }
}
