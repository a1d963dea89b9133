/*
 * Attached to an object but does nothing, because Start and Update are empty.
 */
using UnityEngine;
using UnityEngine.UI;
public class SetAudio : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }
}
