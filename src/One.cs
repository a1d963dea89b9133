/*
 * Runs an opening sequence: after 2 s it plays AC01, 4 s later it switches to AC02, then it sets
 * the GameManage start flags and spawns the first item through Play_Base.GO11.
 */
using UnityEngine;

public class One : MonoBehaviour
{
    GameManage GM;
    public Play_Base PB01;
    public AudioClip AC01;
    public AudioClip AC02;
    public AudioSource AS01;
    void Start()
    {
        GM = GameObject.Find("Main").GetComponent<GameManage>();
        Invoke("next", 2);
  }

    void next()
    {
        AS01.Stop();
        AS01.clip = AC01;
        AS01.Play();
        Invoke("next01", 4);
    }
    void next01()
    {
        AS01.Stop();
        AS01.clip = AC02;
        AS01.Play();
        GM.isOne = true;
        GM.isplay = true;
        PB01.GO11();
    }
}
