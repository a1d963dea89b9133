/*
 * Highlights the saved city among the child buttons: Start collects the buttons, then
 * LoopScalecolor tints all of them grey and the chosen index white. Buttonlist must already be
 * sized to at least the child count.
 */
using UnityEngine.UI;
using UnityEngine;

public class City : MonoBehaviour 
{
	public int city01;

	public Button[] Buttonlist;
	void Start () 
	{
		  city01=PlayerPrefs.GetInt("CITY",0);

		  for(int i=0;i<transform.childCount;i++)
		  {
		  	  Buttonlist[i]=transform.GetChild(i).GetComponent<Button>();
		  }

		  LoopScalecolor(city01);
	}
	public void LoopScalecolor(int AA)
	{
		for(int i=0;i<Buttonlist.Length;i++)
		{
			Buttonlist[i].image.color = new Color32(200, 200,200, 255);
		}
		Buttonlist[AA].image.color = new Color32(255, 255,255, 255);
	}

	// Update is called once per frame
	void Update () 
	{
		
	}
}
