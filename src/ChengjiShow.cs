/*
 * Shows the results screen after a round and updates the saved totals. Start reads the scores the
 * game scene stored and folds them into the best and running values in PlayerPrefs. It then starts
 * a coroutine that posts them to a server and gets back a rank. Update eases each shown number
 * toward its target every frame, so the labels count up instead of jumping. The rank change text
 * is set only after the server answers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChengjiShow : MonoBehaviour 
{
	public Text ShowAll;//总成绩
	public Text ShowNow;//当前成绩
	public Text ShowList;//全国排名名次
	public Text Bestchengji;//最好成绩
	public Text pass00;//当前通过数量
	public Text pass01;//最高通过数量
	public Text addlist;//排名增加或减少文字

	public int AllTag;
	public int NowTag;
	public int quanguoList;
	public int danciBest;
	public int pass;
	public int passbest;



	//数字增长
	public float AllTagA;
	public float NowTagA;
	public float quanguoListA;
	public float quanguoListB;
	public float danciBestA;
	public float passA;
	public float passbestA;

	admobdemo GDshow;

	int Count;
	GameObject Base;
	AudioSource AS01;
	void Start () 
	{
		AS01=GetComponent<AudioSource>();
		quanguoListB=0;
		Base=GameObject.Find("ADS");
		if(Base!=null)
		{
				GDshow=Base.GetComponent<admobdemo>();
		}
		// The rank saved by the previous visit, kept so the change can be computed once the new
		// rank arrives.
		quanguoListB=PlayerPrefs.GetInt("quanguoList",0);
		print("quanguoListB"+quanguoListB);



		// Count grows by one on each load of this screen and is sent with the form.
		Count=PlayerPrefs.GetInt("Count",0);
		Count=Count+1;
		PlayerPrefs.SetInt("Count",Count);


		//读取当前成绩
		pass=PlayerPrefs.GetInt("pass",0);
		passbest=PlayerPrefs.GetInt("passBest",0);
		if(passbest<pass)
		{
			PlayerPrefs.SetInt("passBest",pass);
			passbest=pass;
		}

		NowTag=PlayerPrefs.GetInt("NowTag",0);
		//读取历史成绩
		AllTag=PlayerPrefs.GetInt("AllTag",0);
		// The round's score is added to the running total before the upload, so the server
		// receives the updated sum.
		AllTag+=NowTag;
		PlayerPrefs.SetInt("AllTag",AllTag);
		//读取最好成绩
		danciBest=PlayerPrefs.GetInt("onceBest",0);

		//如果当前成绩比最好成绩高

		if(NowTag>danciBest)
		{
			PlayerPrefs.SetInt("onceBest",NowTag);
			danciBest=NowTag;
		}

		StartCoroutine(Update_LevelTag());
	}

	void Update () 
	{
		
		// Each frame moves a shown value 10% of the remaining distance: from 0 toward 1000 it
		// shows 100, then 190, then 271, settling over a few dozen frames.
		AllTagA=Mathf.Lerp(AllTagA,AllTag,0.1f);
		NowTagA=Mathf.Lerp(NowTagA,NowTag,0.1f);
		danciBestA=Mathf.Lerp(danciBestA,danciBest,0.1f);
		passA=Mathf.Lerp(passA,pass,0.1f);
		passbestA=Mathf.Lerp(passbestA,passbest,0.1f);
		quanguoListA=Mathf.Lerp(quanguoListA,quanguoList,0.1f);
			
			ShowAll.text=AllTagA.ToString("00000");
			ShowNow.text=NowTagA.ToString("00000");
			ShowList.text=quanguoListA.ToString("0,000,000");
			Bestchengji.text=danciBestA.ToString("00000");
		    pass00.text=passA.ToString("000");
			pass01.text=passbestA.ToString("000");

	}
	public void ButtonDown()
	{
		// Base and GDshow are set only when an "ADS" object existed at Start. The music is stopped
		// before the video ad.
		Base.GetComponent<AudioSource>().Stop();
		GDshow.ShowVideo();
	} 
	void nextlevel()
	{
		
		  SceneManager.LoadScene("Test");

	}

	//远程提交当前成绩
	IEnumerator Update_LevelTag()
	{
		int FF=PlayerPrefs.GetInt("ID",0);
		WWWForm form = new WWWForm();
        form.AddField("paw", "YOUR_FORM_PASSWORD");
		form.AddField("ID", FF);
		form.AddField("Count",Count);
		form.AddField("AllTag",AllTag);
		form.AddField("passbest",passbest);
		form.AddField("danciBest",danciBest);
		form.AddField("Complet",PlayerPrefs.GetInt("Complet",0));
		form.AddField("ads",PlayerPrefs.GetInt("ads01",0));

		string url = "http://server.example/Projects/Class/lajifenlei/Update_list.php";
		WWW LevelTag01 = new WWW(url, form);
		yield return LevelTag01 ;
        if (!string.IsNullOrEmpty(LevelTag01.error))
        {
            print("联网失败");
		}
		else //请求成功
		{
			print("LevelTag01:"+LevelTag01.text);
			// int.Parse throws if the reply is not a plain integer, which ends the coroutine
			// before the rank is shown or saved.
			quanguoList=int.Parse(LevelTag01.text);
			print("quanguoList:---"+quanguoList);//当前全国排名
              // A smaller rank number counts as a gain: previous 120 and new 100 gives "+0020",
              // previous 100 and new 120 gives "-0020", and an unchanged rank shows "+0000".
              if(quanguoListB>=quanguoList)
			  {

				  print("+"+(quanguoListB-quanguoList).ToString("0000"));
                   addlist.text="+"+(quanguoListB-quanguoList).ToString("0000");
			  }
			  else if(quanguoListB<quanguoList)
			  {
				   print("-"+(quanguoList-quanguoListB).ToString("0000"));
                   addlist.text="-"+(quanguoList-quanguoListB).ToString("0000");
			  }

			 if(AS01!=null)
			 {
				  print("SSSS");
				AS01.Play();
			 }




			PlayerPrefs.SetInt("quanguoList",quanguoList);
			print(quanguoList+"//"+LevelTag01.text);//打印数据

		}
 
	}



}
