/*
 * Pulses uniform scale between 0.8×Scale and Scale, rising and falling once per second.
 */
using UnityEngine;

public class LoopScale : MonoBehaviour
{

    float AA;
    public float Scale;
    void Start()
    {

    }
    private void Update()
    {
        AA = Mathf.PingPong(Time.time * 2, 1);
        transform.localScale = Vector3.one * (Scale * (0.8f + 0.2f * AA));
    }
}
