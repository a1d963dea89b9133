/*
 * Drives one spawned waste item. On start, it loads a texture and a sound chosen by List, applies
 * them and plays the sound, after calling GM.stopAll and GM.ShowNameTag with the item's Name. Once
 * isMove is set and a target BB is given, Update eases the item toward BB. Within 0.3 units,
 * Play01 plays the bin animation, passes Tag to GM.play2 and destroys the item a second later.
 * Without a target, the item eases to 0.1 units above its start point.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Move : MonoBehaviour
{
    public Vector3 AA;
    public Transform BB;
    GameManage GM;
    public bool isMove;
    public int Tag;
    bool One;
    public string Name;
    Vector3 BasePos;
    public int List;
    public Material BaseMaterial;
    public Texture BaseTextures;
    public AudioClip AC01;
    public AudioSource AS01;
    public Transform Child0;
    IEnumerator Start()
    {
        AS01 = GetComponent<AudioSource>();
        yield return new WaitForEndOfFrame();

        // Assets are looked up by List, so an item with List 7 uses Textures/7 and Audio/7. If no
        // clip is found, the AudioSource keeps its own clip.
        BaseTextures = Resources.Load("Textures/" + List) as Texture;
        yield return BaseTextures;
        One = false;

        GM = GameObject.Find("Main").GetComponent<GameManage>();
        AC01 = Resources.Load("Audio/" + List) as AudioClip;
        if (AC01 != null)
        {
            AS01.clip = AC01;
        }
        isMove = false;
        GM.stopAll();
        GM.ShowNameTag(Name);
        BasePos = transform.position;

        BaseMaterial.mainTexture = BaseTextures;
        Child0.gameObject.GetComponent<Renderer>().material = BaseMaterial;

        Child0.transform.gameObject.SetActive(true);
        AS01.Play();
    }
    private void Update()
    {
        if (isMove && BB != null)
        {

            transform.position = Vector3.Lerp(transform.position, BB.position, 0.2f);
            if (Vector3.Distance(transform.position, BB.position) < 0.3f && !One)
            {
                Play01();
            }
        }
        else
        {
            transform.position = Vector3.Lerp(transform.position, BasePos + Vector3.up * 0.1f, 0.1f);
        }
        // An item that has no parent and is not moving is destroyed. Play_Base.GO2 clears the
        // parent in the same step that sets isMove, so an item being sent to a bin is spared.
        if (transform.parent == null && !isMove)
        {
            Destroy(transform.gameObject);
        }
    }
    void Play01()
    {
        // The bin's second child (index 1) must carry an Animation with a clip named BBanimation.
        // One ensures the animation is triggered only once.
        Transform A = BB.parent.GetChild(1);
        Animation B = A.transform.GetComponent<Animation>();
        if (B != null && !One)
        {
            One = true;
            B.Play("BBanimation");
            GM.play2(Tag, A.transform);
            Destroy(transform.gameObject, 1);
            Animator AV01 = A.transform.parent.GetComponent<Animator>();
            if (AV01 != null)
            {
                AV01.Rebind();
            }
        }

    }
}
