/*
 * Marks this object with DontDestroyOnLoad so it survives scene loads.
 */
using UnityEngine;

public class dontDel : MonoBehaviour
{
    void Start()
    {


        DontDestroyOnLoad(transform);

    }


}
