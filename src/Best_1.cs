/*
 * Shows a "+" gain counter that eases toward BestNew and slides its panel between x 0 (open) and x
 * 410 (closed). Nothing in this class sets isOpen after Start. Any change in BestNew pulses the
 * button animator for 0.1 s.
 */
using UnityEngine;
using UnityEngine.UI;

public class Best_1 : MonoBehaviour
{
    public bool isOpen;
    float BestTag;
    float BestNewBase;
    public float BestNew;
    RectTransform Rect01;
    public Text BestShow;
    public Image But01;
    void Start()
    {
        Rect01 = transform.GetComponent<RectTransform>();
        BestTag = 0;
        isOpen = false;
        BestShow.text = BestTag.ToString("00000");
        BestNewBase = BestNew;
    }
      void stopAnimator()
    {
        But01.GetComponent<Animator>().SetBool("Loop0", false);
    }
    void Update()
    {
            if (BestNewBase != BestNew)
        {
            But01.GetComponent<Animator>().SetBool("Loop0", true);
            BestNewBase = BestNew;
            Invoke("stopAnimator", 0.1f);
        }        
        // BestTag is the value shown here and moves 10% of the gap each frame. Easing from 0
        // toward 100, it shows 10, then 19, then 27.1, which the "0000" format turns into 0027.
        BestTag = Mathf.Lerp(BestTag, BestNewBase, 0.1f);
        BestShow.text = "+" + BestTag.ToString("0000");

        if (isOpen)
        {
            transform.GetComponent<RectTransform>().anchoredPosition3D = Vector3.Lerp(transform.GetComponent<RectTransform>().anchoredPosition3D, new Vector3(0, -210, 0), 0.1f);
        }
        else
        {
            transform.GetComponent<RectTransform>().anchoredPosition3D = Vector3.Lerp(transform.GetComponent<RectTransform>().anchoredPosition3D, new Vector3(410, -210, 0), 0.1f);
        }
      
    }
}
