/*
 * Loads the scene named Base 0.1 s after this object starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Nextlevel02 : MonoBehaviour
{
    void Start()
    {
        Invoke("Next", 0.1f);
    }
    public  void Next()
    {
        SceneManager.LoadScene("Base");
    }
}
