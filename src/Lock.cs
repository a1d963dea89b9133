/*
 * Checks this device with a server at start, sending its unique identifier and name, and stores
 * the verdict in PlayerPrefs. A reply of "B" marks the device as cleared, "time" stores an end day
 * 15 days from now, and "Over" stores a block and loads the Over scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Net; //IP地址类  
using System.Net.Sockets;  

public class Lock : MonoBehaviour {

	public DateTime StartTime001,EndTime;
	Time dd;

	double Nowtime,lasttime;

	string PhoneInfo;

	string Name;

	string sss;

	int TagA;

	public string Toname;


	bool CanPlay;

	DateTime DM,DMNow,ddd1;

	void Start () 
	{

		DMNow=DateTime.Now;
		print(DMNow.ToString("yyyy-MM-dd"));
		//读取设备信息
		PhoneInfo=SystemInfo.deviceUniqueIdentifier;
		    Name = SystemInfo.deviceName;
		StartCoroutine(WWW_1());
	}
	
	IEnumerator WWW_1()
	{
		//POST发送php文档
        WWWForm form = new WWWForm();
        form.AddField("paw", "YOUR_FORM_PASSWORD"); // 加密关键
        
		form.AddField("PhoneNumber",PhoneInfo);
		form.AddField("Tag",TagA);
		form.AddField("DeviceName",Name);
        form.AddField("Toname",Toname);

		
		string url = "http://server.example/Projects/Class/lajifenlei/Login01.php";
        WWW Locked = new WWW(url, form);
		yield return Locked ;

		string Get=Locked.text;
		 // When the request fails, the saved flags decide: the Over scene loads if a block was
		 // stored or if a "B" reply was never saved.
		 if (!string.IsNullOrEmpty(Locked.error))
        {
            print("WWWBug");

		  if(PlayerPrefs.GetString("Over",string.Empty)=="Over")
		  {
			  SceneManager.LoadScene("Over");
		  }
		    if(PlayerPrefs.GetString("B",string.Empty)!="B")
		  {
			  SceneManager.LoadScene("Over");
		  }

        }
        else //请求成功
        {
			print(Locked.text);

			// Only exact matches count; any other reply leaves the saved flags unchanged.
			if(Locked.text=="B")
			{


				
				PlayerPrefs.SetString("B","B");
				PlayerPrefs.SetString("Over","B");
			}
			if(Locked.text=="time")
			{

				PlayerPrefs.SetString("EndTime",DMNow.AddDays(15).ToString("yyyy-MM-dd"));
				//判断是否过期或通行证
			PlayerPrefs.SetString("Over","B");
			}
			

			if(Locked.text=="Over")
			{
				print("No pass");
                PlayerPrefs.SetString("Over","Over");
			  SceneManager.LoadScene("Over");
			}

			
        }
	}
	
}
