/*
 * Registers the device with a remote scoring service and keeps player stats in PlayerPrefs. Start
 * reads the stored ID. If it is 0, Start zeroes the local stat keys and runs One01 to request a
 * new ID, retrying every 5 s on network or parse failure. Otherwise, Get00 pulls the record fields
 * and caches them locally. The other coroutines post level tags, counts, the full stat set or
 * accumulated play time. Each form carries the same password field and the ID held in FF, so they
 * rely on FF already being set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class Login01 : MonoBehaviour
{

    public DateTime EndTime;
    private string PhoneInfo, Name;
    public string Info0;
    /// <summary>
    /// FF holds the server-issued player ID; 0 means none has been stored yet.
    /// </summary>
    int FF;
    string LastTime;
    public int AllTag, NowTag,
    quanguoList,
    onceBest, pass, passBest;
    public int count;
    void Start()
    {
        // The device type and model are sent with the registration request as PhoneNumber and
        // DeviceName.
        PhoneInfo = SystemInfo.deviceType.ToString();
        Name = SystemInfo.deviceModel;
        print(Name);
        print(SystemInfo.deviceType);
        FF = PlayerPrefs.GetInt("ID", 0);
        // No stored ID, so every local stat key is reset before an ID is requested.
        if (FF == 0)
        {
            PlayerPrefs.SetInt("AllTag", 0);
            PlayerPrefs.SetInt("NowTag", 0);
            PlayerPrefs.SetInt("quanguoList", 0);
            PlayerPrefs.SetInt("onceBest", 0);
            PlayerPrefs.SetInt("pass", 0);
            PlayerPrefs.SetInt("passBest", 0);
            PlayerPrefs.SetInt("pass", 0);
            PlayerPrefs.SetInt("Count", 0);
            AllTag = 0;
            NowTag = 0;
            quanguoList = 0;
            onceBest = 0;
            pass = 0;
            passBest = 0;
            // One01 builds its form before its first yield, so its Tag field takes count's value
            // from before the assignment below.
            StartCoroutine(One01());

           count=0;
        }
        else
        {
            StartCoroutine(Get00());
        }


        print(FF);

    }
    IEnumerator One01()
    {
        WWWForm form = new WWWForm();
        form.AddField("paw", "YOUR_PASSWORD");
        form.AddField("PhoneNumber", PhoneInfo);
        form.AddField("Tag", count);
        form.AddField("DeviceName", Name);
        form.AddField("Info0", Info0);

        form.AddField("ID", FF);

        string url = "http://backup.calsano.example/Projects/Class/lajifenlei/Login01.php";
        WWW GetID = new WWW(url, form);
        // Yielding the WWW suspends the coroutine until the request finishes.
        yield return GetID;
        if (!string.IsNullOrEmpty(GetID.error))
        {
            print("第一次联网失败");
            // replay restarts One01 after 5 s, so network errors keep retrying until a request
            // succeeds.
            Invoke("replay", 5);
            yield break;

        }
        else
        {
            try
            {

                // The response body must be a bare integer. Any other text throws and triggers the
                // same 5 s retry.
                int a = int.Parse(GetID.text);
                // A reply of 0 is neither stored nor retried, so FF stays 0.
                if (a != 0)
                {
                    // Storing the ID makes later launches take the Get00 branch.
                    PlayerPrefs.SetInt("ID", a);
                    FF = a;
                    print(a);
                }
            }
            catch
            {
                print("第一次联网失败ID数据解析失败");
                Invoke("replay", 5);
            }

        }



    }
    void replay()
    {
        print("第一次联网失败,尝试重连");
        StartCoroutine(One01());
    }
    IEnumerator Update_LevelTag(int Tag, string AA)
    {
        // The timestamp sent to the server is saved locally as LastTime, but only after a
        // successful reply.
        LastTime = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
        WWWForm form = new WWWForm();
        form.AddField("paw", "YOUR_PASSWORD");
        form.AddField("Tag", Tag);

        form.AddField("LevelTag", AA);

        form.AddField("ID", FF);
        form.AddField("time", LastTime);

        string url = "http://backup.calsano.example/Projects/Class/lajifenlei/Update_list.php";
        WWW LevelTag01 = new WWW(url, form);
        yield return LevelTag01;
        if (!string.IsNullOrEmpty(LevelTag01.error))
        {
            print("联网失败");

            yield break;

        }
        else
        {
            //更新数据           
            print(LevelTag01.text);
            print(LastTime);
            PlayerPrefs.SetString("LastTime", LastTime);
        }



    }
    /// <summary>
    /// Same form and flow as Update_LevelTag, posted to a different endpoint.
    /// </summary>
    IEnumerator Update_LevelNumb(int Tag, string AA)
    {
        LastTime = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
        WWWForm form = new WWWForm();
        form.AddField("paw", "YOUR_PASSWORD");
        form.AddField("Tag", Tag);

        form.AddField("LevelTag", AA);

        form.AddField("ID", FF);
        form.AddField("time", LastTime);

        string url = "http://backup.calsano.example/Projects/Class/lajifenlei/Update_Numb.php";
        WWW LevelNumb01 = new WWW(url, form);
        yield return LevelNumb01;
        if (!string.IsNullOrEmpty(LevelNumb01.error))
        {
            print("联网失败");

            yield break;

        }
        else
        {
            //更新数据  
            print(LevelNumb01.text);
            print(LastTime);

            PlayerPrefs.SetString("LastTime", LastTime);

        }



    }
    IEnumerator Get00()
    {
        WWWForm form = new WWWForm();
        form.AddField("paw", "YOUR_PASSWORD");
        form.AddField("ID", FF);

        string url = "http://backup.calsano.example/Projects/Class/lajifenlei/GetAll.php";
        WWW Get = new WWW(url, form);
        yield return Get;

        print(Get.text);

        if (!string.IsNullOrEmpty(Get.error))
        {
            print("WWWBug");

            yield break;

        }
        else
        {
            try
            {
                // The reply is read as '#'-separated integers: passBest, AllTag, onceBest, for
                // example "12#340#25". Fewer than three fields or a non-number throws into the
                // catch, and any keys already written before that point stay written.
                string[] StringSplit = Get.text.Split('#');
                passBest = int.Parse(StringSplit[0]);
                PlayerPrefs.SetInt("passBest", passBest);
                AllTag = int.Parse(StringSplit[1]);

                PlayerPrefs.SetInt("AllTag", AllTag);
                onceBest = int.Parse(StringSplit[2]);
                PlayerPrefs.SetInt("onceBest", onceBest);
                // These per-session values are reset to 0 rather than restored from the server.
                PlayerPrefs.SetInt("NowTag", 0);
                PlayerPrefs.SetInt("quanguoList", 0);
                PlayerPrefs.SetInt("pass", 0);

            }

            catch
            {
                print("解析错误");
            }


        }



    }
    /// <summary>
    /// Posts all six stat fields in one form; the reply is only logged.
    /// </summary>
    IEnumerator UpdateToServer()
    {

        WWWForm form = new WWWForm();
        form.AddField("paw", "YOUR_PASSWORD");
        form.AddField("ID", FF);
        form.AddField("AllTag", AllTag);
        form.AddField("NowTag", NowTag);
        form.AddField("quanguoList", quanguoList);
        form.AddField("onceBest", onceBest);
        form.AddField("pass", pass);
        form.AddField("passBest", passBest);



        string url = "http://backup.calsano.example/Projects/Class/lajifenlei/Update_list.php";
        WWW Get = new WWW(url, form);
        yield return Get;

        if (!string.IsNullOrEmpty(Get.error))
        {
            print("WWWBug");

            yield break;

        }
        else
        {
            print("服务器+//" + Get.text);



        }




    }
    IEnumerator UpdateTime()
    {

        // Each call adds 30 to the stored AllTime before sending it, so 60 becomes 90. The local
        // total is saved even if the request then fails.
        int SS = PlayerPrefs.GetInt("AllTime", 0);
        SS += 30;
        PlayerPrefs.SetInt("AllTime", SS);
        WWWForm form = new WWWForm();
        form.AddField("paw", "YOUR_PASSWORD");
        form.AddField("ID", FF);
        form.AddField("TimeTag", SS);

        string url = "http://backup.calsano.example/Projects/Class/lajifenlei/UpdateTime.php";
        WWW Get = new WWW(url, form);
        yield return Get;

        if (!string.IsNullOrEmpty(Get.error))
        {
            print("WWWBug");

            yield break;

        }



    }
}
