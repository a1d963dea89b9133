// The player: the host's part that Unity would play. It builds each scene that the scripts name
// from plain objects, starts at the scene named on its command line and runs the frames, with
// the taps, keys and clicks that it reads from standard input.
using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Player
{
    public static string Scene;

    static Player() => Build();

    public static void Main(string[] args)
    {
        if (Environment.GetEnvironmentVariable("http_proxy") == null) HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:5080");
        Start(args.Length > 0 ? args[0] : "Start");
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null) Do(line);
    }

    public static void Start(string scene)
    {
        Engine.Play(scene);
        Engine.Frame();
    }

    /// <summary>wait SECONDS, tap NAME, click NAME, slide NAME VALUE, key NAME, touch NAME or show.</summary>
    public static void Do(string command)
    {
        var words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        var target = words.Length > 1 ? GameObject.Find(words[1]) : null;
        switch (words[0])
        {
            case "wait": for (float t = 0; t < float.Parse(words[1], CultureInfo.InvariantCulture); t += Time.step) Engine.Frame(); return;
            case "tap": Engine.tap = target.transform.position; break;
            case "click": target.GetComponent<Button>().onClick.Invoke(); break;
            case "slide": target.GetComponent<Slider>().value = float.Parse(words[2], CultureInfo.InvariantCulture); break;
            case "key": Engine.key = Enum.Parse<KeyCode>(words[1]); break;
            case "touch": target.SendMessage("OnTriggerEnter", new GameObject("R_Palm", typeof(Collider)).GetComponent<Collider>()); break;
            case "show": Show(); return;
            default: Console.WriteLine("unknown command: " + command); return;
        }
        Engine.Frame();
    }

    static void Show()
    {
        foreach (var g in UnityEngine.Object.FindObjectsOfType<GameObject>())
        {
            var shown = g.GetComponent<Text>()?.text ?? g.GetComponent<Slider>()?.value.ToString() ?? g.GetComponent<Image>()?.color.ToString();
            var sound = g.GetComponent<AudioSource>();
            if (sound is { isPlaying: true }) shown += $" playing {sound.clip} at {sound.volume}";
            if (g.GetComponent<Animator>()?.state is string state) shown += " " + state;
            Console.WriteLine($"{g.name} {g.transform.localPosition} {shown}");
        }
    }

    static GameObject Make(string name, Transform parent = null, params Type[] components)
    {
        var go = new GameObject(name, components);
        go.transform.parent = parent;
        go.transform.localPosition = Vector3.zero;
        return go;
    }

    static T Make<T>(string name, Transform parent = null) where T : Component => Make(name, parent, typeof(RectTransform), typeof(T)).GetComponent<T>();

    static Button MakeButton(string name, Transform parent, UnityAction action)
    {
        var button = Make(name, parent, typeof(RectTransform), typeof(Image), typeof(Button)).GetComponent<Button>();
        button.onClick.AddListener(action);
        return button;
    }

    static AudioSource Sound(string name, Transform parent, string clip = null)
    {
        var source = Make<AudioSource>(name, parent);
        source.clip = clip == null ? null : new AudioClip { name = clip };
        return source;
    }

    static void Build()
    {
        var prefab = Make("1", null, typeof(Move), typeof(AudioSource));
        var move = prefab.GetComponent<Move>();
        move.Child0 = Make("Model", prefab.transform, typeof(Renderer)).transform;
        move.BaseMaterial = new Material();
        Engine.Prefab("Prafab/1", prefab);
        foreach (var (name, build) in new (string, Action)[] { ("Start", Licence), ("Over", () => { }), ("Base", Base), ("Loading", Loading), ("Test", Test), ("chengji", chengji) })
            Engine.Scenes[name] = () =>
            {
                Scene = name;
                Console.WriteLine("scene " + name);
                build();
            };
    }

    static void Licence()
    {
        Make("Lock", null, typeof(Lock));
        Make("WWWW", null, typeof(WWWW));
        Make("Next", null, typeof(Nextlevel02));
    }

    static void Base()
    {
        Make("ADS", null, typeof(AudioSource), typeof(BaseAudio), typeof(dontDel), typeof(admobdemo)).GetComponent<AudioSource>().clip = new AudioClip { name = "music" };
        var setting = Make<Setting>("Setting");
        setting.Audio = MakeButton("Music", setting.transform, setting.ChangAudio).image;
        (setting.audioOpen, setting.audioStop) = (new Sprite { name = "on" }, new Sprite { name = "off" });
        setting.Sli01 = Make<Slider>("Volume", setting.transform);
        setting.Sli01.onValueChanged.AddListener(value => setting.changAudioMax());
        var city = Make<City>("City");
        city.Buttonlist = new Button[4];
        for (int i = 0; i < city.Buttonlist.Length; i++)
        {
            int index = i;
            MakeButton("City" + i, city.transform, () => city.LoopScalecolor(index));
        }
        var movie = Make<MoviePlay>("MoviePlay");
        movie.BaseUI = Make("Panel", movie.transform).transform;
        movie.BaseUI.localPosition = Vector3.up * -1000;
        MakeButton("Video", movie.transform, movie.Play01);
        var next = Make<NextLevel>("NextLevel");
        MakeButton("Play", next.transform, () => next.Next("Loading"));
        Make("test", null, typeof(test));
        Make("Login", null, typeof(Login01));
    }

    static void Loading()
    {
        var loading = Make<LoadingLevel>("Loading");
        (loading.LevelName, loading.Sli, loading.BB) = ("Test", Make<Text>("Progress", loading.transform), Make("Spinner", loading.transform).transform);
    }

    static void Test()
    {
        Make("Camera", null, typeof(Camera)).transform.position = new Vector3(0, 0, -10);
        var gm = Make("Main").AddComponent<GameManage>();
        var ui = gm.transform;
        (gm.ShowText, gm.ShowTag, gm.Number) = (Make<Text>("Clock", ui), Make<Text>("Score", ui), Make<Text>("Count", ui));
        gm.xingxing = MakeButton("Star", ui, () => { }).transform;
        gm.xingxing.gameObject.AddComponent<LoopScale>().Scale = 1;
        (gm.AS01, gm.AS02, gm.AS03, gm.OverAudio) = (Sound("Music", ui, "music"), Sound("Voice", ui), Sound("Tick", ui, "tick"), Sound("OverAudio", ui));
        gm.AC001 = new[] { new AudioClip { name = "over" } };
        gm.AC01 = new[] { new AudioClip { name = "wrong" }, new AudioClip { name = "right1" }, new AudioClip { name = "right2" } };
        gm.firstUI = Make("FirstUI", ui).transform;
        gm.errorUI = Enumerable.Range(1, 5).Select(i => Make<Animator>("Hint" + i, ui).transform).ToArray();
        gm.ESCGUI = Make("ESC", ui).transform;
        gm.ESCGUI.gameObject.SetActive(false);
        MakeButton("Resume", gm.ESCGUI, gm.rePlay);
        MakeButton("Restart", gm.ESCGUI, gm.reset);
        MakeButton("Quit", gm.ESCGUI, gm.quit);
        var nameTag = Make<NameTag>("NameTag", ui);
        (nameTag.H, nameTag.Tshow, gm.Tag01) = (100, Make<Text>("ItemTag", nameTag.transform), nameTag.transform);
        gm.cuowuTag = Make<NameTag2>("ErrorTag", ui);
        (gm.cuowuTag.H, gm.cuowuTag.Tshow) = (300, Make<Text>("ErrorText", gm.cuowuTag.transform));
        gm.zhishidian = Make<Animator>("Indicator", ui);
        gm.zhishidian.gameObject.AddComponent<ScaleMesh>();
        gm.ling = Make<Over_animation>("ling", ui).transform;
        var best = Make<Best_>("Best0", ui);
        (best.BestShow, best.But01) = (Make<Text>("BestText", best.transform), Make<Image>("BestIcon", best.transform));
        var add = Make<Best_1>("Add", ui);
        (add.BestShow, add.But01) = (Make<Text>("AddText", add.transform), Make<Image>("AddIcon", add.transform));
        best.But01.gameObject.AddComponent<Animator>();
        add.But01.gameObject.AddComponent<Animator>();
        var spawner = Make("Spawner", null, typeof(Play_Base), typeof(DataManager), typeof(PlayBase01));
        spawner.transform.position = new Vector3(0, 2, 0);
        var pb = gm.PB = spawner.GetComponent<Play_Base>();
        (pb.GM, pb.Name, pb.zhishidianTag) = (gm, Make<Text>("ItemName", ui), Make<Text>("Knowledge", ui));
        (pb.fristGUI1, pb.fristGUI2) = (Make("Guide1", ui).transform, Make("Guide2", ui).transform);
        pb.fristGUI2.gameObject.AddComponent<Rot>();
        var pb01 = spawner.GetComponent<PlayBase01>();
        (pb01.PBase, pb01.GM) = (pb, gm);
        var one = Make<One>("One");
        (one.PB01, one.AS01, one.AC01, one.AC02) = (pb, Sound("Intro", one.transform), new AudioClip { name = "intro1" }, new AudioClip { name = "intro2" });
        MakeButton("StartButton", ui, pb01.Add).gameObject.AddComponent<GetTrig>();
        for (int i = 0; i < 4; i++)
        {
            var bin = Make("B" + (char)('A' + i), null, typeof(Collider), typeof(Animator));
            (bin.layer, bin.transform.position) = (LayerMask.NameToLayer("New"), new Vector3(i * 2 - 3, -2, 0));
            Make("Point", bin.transform).transform.localPosition = Vector3.up * 0.5f;
            Make("Lid", bin.transform, typeof(Animation));
        }
    }

    static void chengji()
    {
        var show = Make("Results", null, typeof(ChengjiShow), typeof(AudioSource)).GetComponent<ChengjiShow>();
        show.GetComponent<AudioSource>().clip = new AudioClip { name = "rank" };
        var t = show.transform;
        (show.ShowAll, show.ShowNow, show.ShowList, show.Bestchengji) = (Make<Text>("All", t), Make<Text>("Now", t), Make<Text>("Rank", t), Make<Text>("Best", t));
        (show.pass00, show.pass01, show.addlist) = (Make<Text>("Pass", t), Make<Text>("PassBest", t), Make<Text>("RankChange", t));
        MakeButton("Ad", t, show.ButtonDown);
        var next = Make<NextLevel>("NextLevel");
        MakeButton("Again", next.transform, () => next.Next("Test"));
    }
}
