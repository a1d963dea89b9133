/*
 * Draws picture names at random without repeats from the List03 text resource, which has one
 * tab-separated row per line with the name in the second column. Start builds a pool of the
 * numbers 0 to 157. Each getRandomTag call removes one entry, refills the pool when fewer than
 * five remain, saves the rest to PlayerPrefs and sets Name from the matching row.
 */
using UnityEngine;
using System.Collections.Generic;

public class DataManager : UnityEngine.MonoBehaviour {
  
  string RandomList;//定义数据集

  int randomTag;

    int LoopRandomTag;

	public string[] namelist;//XML全部数据

    public string[] namelist01;//XML每次切割数据

	public string Name;//显示的图片名称
 

	public List<string> mList = new List<string>();


	void Start () 
	{
    	 TextAsset ListText = (TextAsset)Resources.Load("List03"); 
    	 namelist = ListText.ToString().Split("\n"[0]);
    	 namelist01 = namelist[0].Split("\t"[0]);

      RandomList=string.Empty;//实例化数组

		if(RandomList==string.Empty)
		{
			for(int i=0;i<158; i++)
			{
				RandomList+=i.ToString()+"#";
            	mList.Add(i.ToString());
			}
			PlayerPrefs.SetString( "List", RandomList );  
		
		}
		else
		{
			//若记录有数据，必须初始化一次数组
			string[] temp = RandomList.Split("#"[0]);
		
		       	mList=new List<string>();
		       for(int i=1; i<temp.Length+1; i++)
		       {
		       	   mList.Add(temp[i]);
		       }
     
		}
        	
	}
	//根据分类取随机值
	public int getRandomTag()
	{
		 if(mList.Count<5)
		 {
			 RandomList=string.Empty;//实例化数组
			mList=new List<string>();
			for(int i=0;i<158; i++)
			{
				RandomList+=i.ToString()+"#";
            	mList.Add(i.ToString());
			}
		 }

		 int addList=0;
		 //取出随机数
         addList=Random.Range(1,mList.Count);
		int AA=int.Parse(mList[addList]);
		print(AA);
		mList.RemoveAt(addList);

		 Savelist(Getlist(mList));
         
		 namelist01=namelist[AA-1].Split("\t"[0]);
		Name=namelist01[1];
         //这里存储了数据集合，每次取出随机值，用随机单元剔除数据集里面的元素，并重新存储
		 return AA;
	}
	

    public void Savelist(string AA)
    {
        PlayerPrefs.SetString("List",AA);
        RandomList=AA;

    }

    string Getlist(List<string>AA)
    {
        string BB=string.Empty;
        for(int i=0;i<AA.Count;i++)
        {
            BB+=AA[i]+"#";
        }
        return BB;
    }

}
