/*
 * Runs one two-minute sorting round. The round stays idle until isplay is set elsewhere. From then
 * on, Update counts elapsed time minus paused time and shows the countdown. It plays the closing
 * sound once after 109 seconds, and after 119 it saves the sorted count and score and loads the
 * chengji scene. play2 judges each answer by its parent object's name, and zhengque or cuowu then
 * update the streak and sounds and move PB to the next item. ESC toggles a menu that freezes time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
public class GameManage : MonoBehaviour 
{
	public bool isplay;//是否游戏开始

	public bool isESC;//是否按下ESC键

	public bool isOne;//是否第一次触发答错提示

   public bool pause;

	public Text ShowText;//显示计时器

	public Transform xingxing;

	public Text ShowTag;//分数显示

	public int ShowTag0;//分数统计

	public AudioSource AS01;//游戏背景音乐

  
	public AudioSource AS02;//语音播报

	public AudioSource AS03;//倒计时声音

	public AudioSource OverAudio;

	public AudioClip[] AC001;

	public float time0;//游戏开始第一个数值 解决暂停游戏问题

	public float time1;//游戏进行中,暂停次数

	public AudioClip[] AC01;//声音切片

	public Transform firstUI;//第一次点击

	int Number0;//统计答对次数

	public Text Number;//分数输出

	public  float Base;

	int Bad;//统计错几次

	public Transform Over;//结束后UI
	public Transform Over01;//结束后UI

	public Text overGrade;//本次分数

	public Text Grade01;

	public Text Grade02;

	public Text LoopTime;//循环倒数

	public Transform ESCGUI;//ESC开启

	public Transform Tag01;

	NameTag NameT;

	public Play_Base PB;

	public NameTag2 cuowuTag;

	int AddNew;

	//声音实例化，解决最后结束二次调用bug
	bool AudioTag;

	public Animator zhishidian;//指示灯开启

	public Transform[] errorUI;//错误提示位置

	//灵动signal

	public Transform ling;

	Best_1 AddTag;
	Best_ bestUI;
	int addTarget;
	void Start () 
	{

		bestUI=GameObject.Find("Best0").GetComponent<Best_>();
		AddTag=GameObject.Find("Add").GetComponent<Best_1>();

		//提示是否超越最好成绩
		
		ShowBest=false;

		BestTag= 	PlayerPrefs.GetInt("Best001",0);

		if(BestTag!=0)
		{
			ShowBest=true;
		}


		AudioTag=false;
		// timeScale carries over between scene loads, so it is reset here in case the round was
		// restarted while the ESC menu had it at 0.
		Time.timeScale=1;
		NameT=Tag01.GetComponent<NameTag>();
		isESC=false;
		Bad=0;
		 Base=0;
	    Number0=0;
		isOne=false;
		ShowTag.text="0000";
		ShowText.text="02:00";
		ShowTag0=0;
		isplay=false;

		time0=Time.time;//初始化开始时的时间
		time1=0;
		AddNew=0;
        pause=false;
		// errorUI needs at least four entries here, and a fifth for ShowErrorUI when the chosen
		// category number is 5 or more.
		for(int i=0;i<4;i++)
		{
			errorUI[i].gameObject.SetActive(false);
		}

	
	}
	public void ShowNameTag(string AA)
	{
		NameT.UPUP(AA);
	}
	public void GoDownNameTag()
	{
		NameT.DownDown();
	}
	//关闭背景语音
	public void stopAll()
	{  
		AS01.Stop();

	    AS02.Stop();
	}
	public void play()//点击小球触发声音
	{
		AS01.Play();
	}
	public void tag0()//分类统计
	{

		Number0++;
		Number.text=Number0.ToString("00");//更新数量

	}

	//正确后
	public void zhengque()
	{
		AddTag.isOpen=true;//解除正确过后的点击
		AS02.Stop();
		// Random.Range with ints excludes the upper bound, so this picks clip 1 or 2; clip 0 is
		// the wrong-answer sound.
		AS02.clip=AC01[Random.Range(1,3)];
		AS02.Play();

		//用户显示ui
		PB.nextAdd();
	}
	//进度条消失会触发——显示错误UI，取决于点击次数
	public IEnumerator ShowErrorUI(int AAA)
	{
		if(AAA<5)
		{
			errorUI[AAA-1].gameObject.SetActive(true);
			Animator AAU=	errorUI[AAA-1].GetComponent<Animator>();
			if(AAU!=null)
			{
				AAU.Play("Touch01");
			}
		}
	
		else
		{

			errorUI[4].GetComponent<Animator>().Play(0);
		}
		yield return new WaitForSeconds(1.5f);

		for(int i=0;i<4;i++)
		{
			errorUI[i].gameObject.SetActive(false);
		}

		

	}



	//错误后
	public void cuowu()
	{
	
		// A wrong answer resets the streak, so the next correct one scores 210 again.
		addTarget=0;
		     AddTag.isOpen=false;//关闭正确过后的点击
			zhishidian.Play("Loopshansuo");

	   PB.nextAdd();
	
	}

	//小球点击——判定对错
	public void play2(int AA,Transform BB)//AA为所选分类编号，与所在分类一致即为正确
	{



		firstUI.gameObject.SetActive(false);

		AS03.Play();
		PB.UpName();//更新UI分类
			 // BA, BB, BC and BD stand for categories 1 to 4; any other parent name matches no
			 // case, so the click only plays AS03 and updates PB.
			 switch(BB.transform.parent.name)
			 {
				 case "BA":
				  if(AA==1)
				   {   
                     
					tag0();
					zhengque();
					Tag();


					 xingxing.transform.GetComponent<Button>().onClick.Invoke();

				   }
				   else
				   {
					   AS02.Stop();
				      AS02.clip=AC01[0];
			          AS02.Play();
					  Bad++;
					   cuowu();

					
					
					
					   //异常显示
					   StartCoroutine(ShowErrorUI(AA));
				   }
				   break;
				  case "BB":
				  if(AA==2)
				   {
					tag0();
					zhengque();
					Tag();
					   xingxing.transform.GetComponent<Button>().onClick.Invoke();
				   }
				    else
				   {
					   AS02.Stop();
				       AS02.clip=AC01[0];
			           AS02.Play();
					   Bad++;
					    cuowu();
						//异常显示
					   StartCoroutine(ShowErrorUI(AA));
				   }
				   break;
				   case "BC":
				  if(AA==3)
				   {
					tag0();
					zhengque();
					Tag();
					  xingxing.transform.GetComponent<Button>().onClick.Invoke();
				   }
				      else
				   {
					   AS02.Stop();
				       AS02.clip=AC01[0];
			           AS02.Play();
					   Bad++;
					    cuowu();
						//异常显示
					   StartCoroutine(ShowErrorUI(AA));
				   }
				   break;
				   case "BD":
				  if(AA==4)
				   {
					tag0();
					zhengque();
					Tag();
					   xingxing.transform.GetComponent<Button>().onClick.Invoke();
				   }
					    else
				   {
					   AS02.Stop();
				       AS02.clip=AC01[0];
			           AS02.Play();
					   Bad++;
					    cuowu();

						//异常显示
                       StartCoroutine(ShowErrorUI(AA));
				   }
				   break;
				   
			 }

		


    }

	public void rePlay()
	{
		isESC=false;
	}
	public void reset()
	{


		SceneManager.LoadScene("Test");

	}

	public void quit()
	{
		  Application.Quit();
	}
	
	void Update () 
	{
		
	

		 if(Input.GetKeyDown(KeyCode.Escape))
		  {
			 if(!ESCGUI.gameObject.activeSelf)
			 {
				isESC=true;
				  ESCGUI.gameObject.SetActive(true);
				  // Time.time stops advancing at timeScale 0, so elapsed time does not grow while
				  // the menu is open.
				  Time.timeScale=0;
			 }
			 else
			 {
					 isESC=false;
				  ESCGUI.gameObject.SetActive(false);
				  Time.timeScale=1;
			 }
		
		  }



		//游戏结束
		if( isplay)
		{
	
           
			if(!pause)//如果不暂停
			{
			  Base=Time.time-time0-time1;
			//显示时间120秒  0-120  (120-base)/60
			ShowText.text=((120-Base)/60-0.5f).ToString("00")+":"+((120-Base)%60).ToString("00");



			if(Time.time-time0-time1>109&&!AudioTag&&!OverAudio.isPlaying)//总时间  110秒
			{
				ling.GetComponent<Over_animation>().isplay=true;//触发灵动 播放动画
				OverAudio.clip=AC001[0];
				OverAudio.Play();
				AudioTag=true;
			}
			//游戏结束
			if(Time.time-time0-time1>119)
			{

				PlayerPrefs.SetInt("pass",Number0);//分类数量统计

				PlayerPrefs.SetInt("NowTag",ShowTag0);//统计成绩统计


				SceneManager.LoadScene("chengji");

			}
			}
			else//暂停游戏累计暂停时间
			{
				// Time paused through PlayTag is added to time1 and subtracted from elapsed time,
				// so the countdown resumes where it stopped.
				time1+=Time.deltaTime;
			}
		}
		else//游戏是未开始状态
		{
            time1=0;
			// While idle, time0 follows the clock so the countdown starts from 02:00 when isplay
			// turns on.
			time0=Time.time;//持续返回游戏开始时间
		}
	}

	public void Tag()//计分
	{
		addTarget++;
		AddTag.BestNew=addTarget*10;
		// Each correct answer scores 200 plus 10 per answer in the current streak: three in a row
		// give 210, 220 and 230, for 660 in total.
		ShowTag0=ShowTag0+200+addTarget*10;

		ShowTag.text=ShowTag0.ToString("00000");


		bestUI.BestNew=ShowTag0;

	}

	IEnumerator Over0()
	{
		yield return new WaitForEndOfFrame();

		GoDownNameTag();//关闭手势提示
        //一系列内存清理
		Resources.UnloadUnusedAssets();
		// Collecting twice around WaitForPendingFinalizers also frees objects whose finalizers ran
		// in between.
		System.GC.Collect();
		System.GC.WaitForPendingFinalizers();
		System.GC.Collect();
	}



	//暂停无法触发结束 用呼吸灯
	public void PlayTag(bool AA)
	{
		 pause=AA;
	}


	bool ShowBest;

		int BestTag;

}
