using UnityEngine.UI;
using UnityEngine;

public class WeixinShow : MonoBehaviour 
{
	
	/// <summary>
	/// Empty behaviour; neither lifecycle method does anything.
	/// </summary>
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
