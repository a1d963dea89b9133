/*
 * Relays button calls to Play_Base. up resets TimeTag, sends the held item toward the last hit bin
 * and lowers the name tag. Add starts the spawn coroutine.
 */
using UnityEngine;

public class PlayBase01 : MonoBehaviour
{

    [SerializeField]

    Mesh _sphereMesh;

    Vector3[] _spherePositions;
    public Play_Base PBase;
    public bool isOpen = true;

    public int TimeTag;
    public AudioSource AS01;
    public AudioSource AS02;
    public GameManage GM;

    void Start()
    {
        TimeTag = 0;
    }

    void Update()
    {
    }

    public void up()
    {
        TimeTag = 0;
        PBase.GO2();
        GM.GoDownNameTag();
    }
    public void Add()
    {
        StartCoroutine(PBase.GO1());

    }
}
