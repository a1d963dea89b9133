using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Empty behaviour; neither lifecycle method does anything.
/// </summary>
public class BestUI : MonoBehaviour 
{

	
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
