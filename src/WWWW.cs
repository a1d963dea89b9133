/*
 * Requests a page once at startup and moves to the "Main" scene only on a successful, exactly
 * matching reply.
 */
using UnityEngine;
using System.Collections;

public class WWWW : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine(LoadTexture());
	}
	
	IEnumerator LoadTexture()  
	{  
        WWW www = new WWW("Http://203.0.113.10/Book.php");  
        yield return www;  
        // On an error or any other reply text, nothing happens and the current scene stays.
        if (www.error == null&&www.text=="EXPECTED_RESPONSE_TOKEN")
        {  
            Application.LoadLevel("Main");
        }  
    }
}
