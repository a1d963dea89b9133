/*
 * Stretches the object vertically from 1 up to 1 + Scale + 0.03 and back, three times every two
 * seconds.
 */
using UnityEngine;

public class ScaleMesh : MonoBehaviour
{
    public float Scale;
    float AA;
    void Start()
    {

    }
    void Update()
    {
        AA = Mathf.PingPong(Time.time * 3, 1);
        transform.localScale = Vector3.one + Vector3.up * ((Scale + 0.03f) * AA);
    }
}
