using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Empty behaviour; neither lifecycle method does anything.
/// </summary>
public class DataTest : MonoBehaviour 
{
	string Test;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
