using UnityEngine;

public class test : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	public void next(){
	}

	public void nextA()
	{
	}
	// Update is called once per frame
	void Update () {
		// GetKeyDown is true only on the frame A is pressed, so one log per press.
		if (Input.GetKeyDown(KeyCode.A))
		{
			 print("AAADown");
		} 
		if (Input.GetKeyUp(KeyCode.A))
		{
		}
	}
}
