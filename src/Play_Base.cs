/*
 * Spawns waste items one at a time and sends each to the bin the player taps. GO1 picks a random
 * entry from DataManager and instantiates the item prefab as this object's child. It copies the
 * entry's list index, category and name onto the item and builds the hint text. Update raycasts
 * taps on the New layer. When isGo and Next allow it, Update passes the tapped bin to GO2, which
 * detaches the item and hands it to Move. Next and isGo turn true again only in a later GO1 run,
 * so one tap is taken per item.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Play_Base : MonoBehaviour
{
    public GameObject[] Base;

    public GameManage GM;
    public GameObject dd;
    Rigidbody DDD;
    RaycastHit hit;
    Transform NowSelectBox;
    public Transform hitTag;
    public AudioSource AS01;
    public AudioSource AS02;
    public bool fristTouch;
    public Transform fristGUI1;
    public Transform fristGUI2;
    int TagA;
    int TagB;
    string Nowname;
    Color color01;
    float loopA;
    Material Ma;
    DataManager DataM;
    string NameBase;
    string zhishidianBase;
    public Text Name;
    public Text zhishidianTag;
    public bool Next;
    public bool isGo;

    public Transform Test;

    void Start()
    {
        isGo = false;
        DataM = GetComponent<DataManager>();
        TagA = 0;//当前物体类型
        fristTouch = false;
        hitTag = null;//射线检测的物体
    }
    public void GO11()
    {
        StartCoroutine(GO1());
    }
    public  void Update()
    {
        if (Input.GetMouseButtonDown(0))   //鼠标检测
        {
            // Taps over UI are ignored. On touch devices, the first finger's id is checked;
            // otherwise -1 is used for the mouse.
            if (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject(Input.touchCount > 0 ? Input.GetTouch(0).fingerId : -1))
            {
                print("点到UI");
                return;
            }

            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            if (Physics.Raycast(ray, out hit, 100, LayerMask.GetMask("New")))
            {
                // Only objects named BA, BB, BC or BD count as bins. The non-short-circuit | still
                // gives a plain or of the four checks.
                if (hit.transform.name == "BA" | hit.transform.name == "BB" | hit.transform.name == "BC" | hit.transform.name == "BD")
                {

                    if (isGo && Next)
                    { hitTag = hit.transform;
                        Nowname = hitTag.transform.name;
                        GM.GoDownNameTag();
                        GO2();
                        Next = false;
                        isGo = false;
                    }
                }
            }
            else
            {
                // A tap that hits nothing on the New layer clears the selection.
                Nowname = null;
                hitTag = null;
            }
        }

    }
    public void UpName()
    {
        Name.text = NameBase;
        zhishidianTag.text = zhishidianBase;
    }
    public IEnumerator GO1()
    {
        // An item spawns only when this object has no children, so calls made while an item is
        // still parented here do nothing.
        if (transform.childCount == 0)
        {
            dd = null;
            TagA = DataM.getRandomTag();
            yield return TagA;
            GameObject GetObject = Resources.Load("Prafab/1") as GameObject;
            dd = Instantiate(GetObject);
            Move MM = dd.GetComponent<Move>();
            MM.List = TagA;
            // namelist01 is read as [1] name, [2] category number and [3] hint text. A non-numeric
            // [2] makes int.Parse throw inside the coroutine.
            MM.Tag = int.Parse(DataM.namelist01[2]);
            MM.Name = DataM.namelist01[1];
            Test = dd.transform;
            NameBase = MM.Name;
           
            // An empty hint falls back to a fixed text for categories 1-5. Any other category
            // leaves the previous hint in place.
            if (DataM.namelist01[3] != string.Empty) {
                zhishidianBase= DataM.namelist01[3];
            }
            else {
                switch (MM.Tag) {
                    case 1:
                        zhishidianBase="属于湿垃圾:湿垃圾即易腐垃圾，是指食材废料、剩菜剩饭、过期食品、瓜皮果核、花卉绿植、中药药渣等易腐的生物质生活废弃物";
                       break;
                    case 2:
                        zhishidianBase = "属于有害垃圾:有害垃圾是指废电池、废灯管、废药品、废油漆及其容器等对人体健康或者自然环境造成直接或者潜在危害的生活废弃物";
                        break;
                    case 3:
                      zhishidianBase = "属于可回收垃圾:可回收垃圾是指废纸张、废塑料、废玻璃制品、废金属、废织物等适宜回收、可循环利用的生活废弃物";
                        break;
                    case 4:
                        zhishidianBase = "属于干垃圾:干垃圾即其它垃圾，是指除可回收物、有害垃圾、湿垃圾以外的其它生活废弃物"; 
                        break;
                    case 5:
                        zhishidianBase = "属于未拆分垃圾,需要把里面的内容再次按知识拆分才可按照垃圾分类";
                        break;
                    
                
                }
            }
            dd.transform.position = transform.position;
            dd.transform.rotation = transform.rotation;
            dd.transform.parent = transform;
            dd.transform.localScale = Vector3.one;
            // On the first spawn, the first tutorial panel is swapped for the second.
            if (!fristTouch)
            {
                isGo = true;
                fristGUI2.gameObject.SetActive(true);
                fristGUI1.gameObject.SetActive(false);

            }
            fristTouch = true;
            // Taps are accepted only after this 0.05 s delay, when Next and isGo become true.
            yield return new WaitForSeconds(0.05f);
            Next = true;
            isGo = true;
            yield return new WaitForSeconds(0.1f);
        }



    }
    public void GO2()
    {
        // GO2 needs a held item and a hit whose name starts with B. The item's target is that
        // bin's first child.
        if (transform.childCount != 0 && dd != null && hitTag != null && hitTag.name[0] == 'B')
        {
            Move M = dd.transform.GetComponent<Move>();
            if (M != null)
            {
                // Unparenting the item leaves this object childless, so GO1 can spawn again.
                // Setting isMove in the same step keeps Move from destroying the detached item.
                dd.transform.parent = null;
                M.BB = hitTag.GetChild(0);
                M.isMove = true;
                dd = null;
            }
        }
    }
    public void nextAdd()
    {
        // Schedules the next spawn 1.4 s later.
        Invoke("GO11", 1.4f);
    }
}
