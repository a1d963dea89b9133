/*
 * Starts the round when an object named R_Palm enters this trigger: it invokes the attached
 * Button's click, sets isplay on the GameManage found on Main and starts its music.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GetTrig : MonoBehaviour 
{
	GameManage GM;
	AudioSource AS;

	void Start () 
	{
		GM=GameObject.Find("Main").GetComponent<GameManage>();

	}
	
	void OnTriggerEnter(Collider other)//手掌碰触时触发按钮并开始游戏
	{

		print(other.transform.name);

		if(other.transform.name=="R_Palm")
		{
			Button BB= transform.GetComponent<Button>();
			if(BB!=null)
			{
				print("dddddd");
				BB.onClick.Invoke();
				GM.isplay=true;
				GM.play();
			}
		
		}

	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
