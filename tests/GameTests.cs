using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using Microsoft.AspNetCore.Builder;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the player's scenes on the stand-in engine, which is static: one test at a time.</summary>
public class GameTests : System.IDisposable
{
    WebApplication server;

    public GameTests()
    {
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:9");
        PlayerPrefs.DeleteAll();
        Random.InitState(3);
    }

    public void Dispose() => server?.StopAsync().Wait();

    void Serve()
    {
        server = GameServer.Build("--urls", "http://127.0.0.1:0");
        server.StartAsync().Wait();
        HttpClient.DefaultProxy = new WebProxy(server.Urls.First());
    }

    static void Play(params string[] commands) => commands.ToList().ForEach(Player.Do);
    static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();
    static string Shown(string name) => Find<Text>(name).text;
    static Move Item => UnityEngine.Object.FindObjectsOfType<Move>().Single(m => !m.isMove);

    static void StartRound()
    {
        Player.Start("Test");
        Play("wait 6.2");
    }

    /// <summary>Taps the item's own bin, or another, and waits for the next item; answers the item's bin.</summary>
    static int Sort(bool right, float wait = 3)
    {
        int bin = Item.Tag;
        if (right) Assert.InRange(bin, 1, 4);
        Play("tap B" + (char)('A' + (right ? bin : bin % 4 + 1) - 1), "wait " + wait);
        return bin;
    }

    static void Results(int id, int nowTag)
    {
        PlayerPrefs.SetInt("ID", id);
        PlayerPrefs.SetInt("NowTag", nowTag);
        Player.Start("chengji");
        Play("wait 5");
    }

    [Fact]
    public void MusicSettingsLastAcrossARestart()
    {
        Player.Start("Base");
        Play("click Music", "slide Volume 0.3");
        Player.Start("Base");
        var music = Find<AudioSource>("ADS");
        Assert.False(music.isPlaying);
        Assert.Equal(0.3f, music.volume);
        Assert.Equal(0.3f, Find<Slider>("Volume").value);
    }

    [Fact]
    public void ChosenCityIsHighlighted()
    {
        Player.Start("Base");
        Play("click City2");
        var colors = Enumerable.Range(0, 4).Select(i => Find<Image>("City" + i).color).ToList();
        Assert.Equal(new Color(1, 1, 1, 1), colors[2]);
        Assert.Equal(3, colors.Count(c => c == new Color32(200, 200, 200, 255)));
    }

    [Fact]
    public void VideoButtonWithNoVideoShowsThePanelAWhile()
    {
        Player.Start("Base");
        Play("click Video", "wait 1");
        Assert.True(Find<Transform>("Panel").localPosition.y > -10);
        Play("wait 3");
        Assert.True(Find<Transform>("Panel").localPosition.y < -900);
    }

    [Fact]
    public void HandOnTheStartButtonBringsTheFirstItem()
    {
        Player.Start("Test");
        Play("touch StartButton", "wait 0.2");
        Assert.True(Find<GameManage>("Main").isplay);
        Assert.Equal(Item.Name, Shown("ItemTag"));
    }

    [Fact]
    public void RightAnswersScoreMoreInARow()
    {
        StartRound();
        Sort(true);
        Assert.Equal(("00210", "01"), (Shown("Score"), Shown("Count")));
        Sort(true);
        Sort(true);
        Assert.Equal(("00660", "03"), (Shown("Score"), Shown("Count")));
    }

    [Fact]
    public void WrongAnswerResetsTheStreakAndShowsItsBinsHint()
    {
        StartRound();
        Sort(true);
        int bin = Sort(false, 0.5f);
        Assert.Equal("wrong", Find<AudioSource>("Voice").clip.name);
        Assert.Equal(bin < 5 ? "Touch01" : "0", Find<Animator>("Hint" + bin).state);
        Play("wait 2.5");
        Sort(true);
        Assert.Equal("00420", Shown("Score"));
    }

    [Fact]
    public void RoundEndsAfterTwoMinutesOnTheResults()
    {
        StartRound();
        Sort(true);
        Play("wait 100");
        Assert.Equal("Test", Player.Scene);
        Play("wait 20");
        Assert.Equal("chengji", Player.Scene);
        Assert.Equal((1, 210), (PlayerPrefs.GetInt("pass"), PlayerPrefs.GetInt("NowTag")));
    }

    [Fact]
    public void EscapeStopsAndRestartsTheClock()
    {
        StartRound();
        Play("key Escape");
        var clock = Shown("Clock");
        Play("wait 5");
        Assert.Equal((0f, clock), (Time.timeScale, Shown("Clock")));
        Play("key Escape", "wait 5");
        Assert.Equal(1, Time.timeScale);
        Assert.NotEqual(clock, Shown("Clock"));
    }

    [Fact]
    public void ResultsAddUpAndTheBestsOnlyRise()
    {
        foreach (var (key, value) in new[] { ("Count", 4), ("pass", 10), ("passBest", 8), ("AllTag", 1000), ("onceBest", 400) })
            PlayerPrefs.SetInt(key, value);
        Results(0, 500);
        var sent = typeof(ChengjiShow).GetField("Count", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Find<ChengjiShow>("Results"));
        Assert.Equal((5, 5, 1500, 500, 10), ((int)sent, PlayerPrefs.GetInt("Count"), PlayerPrefs.GetInt("AllTag"), PlayerPrefs.GetInt("onceBest"), PlayerPrefs.GetInt("passBest")));
        Assert.Equal(("01500", "00500", "010"), (Shown("All"), Shown("Best"), Shown("PassBest")));
        PlayerPrefs.SetInt("pass", 3);
        Results(0, 100);
        Assert.Equal((6, 1600, 500, 10), (PlayerPrefs.GetInt("Count"), PlayerPrefs.GetInt("AllTag"), PlayerPrefs.GetInt("onceBest"), PlayerPrefs.GetInt("passBest")));
    }

    [Fact]
    public void ItemsAreNotDrawnTwiceUntilThePoolRefills()
    {
        Player.Start("Test");
        var data = Find<DataManager>("Spawner");
        var tags = Enumerable.Range(0, 154).Select(i => data.getRandomTag()).ToList();
        Assert.Equal(154, tags.Distinct().Count());
        Assert.All(tags, tag => Assert.Equal(4, data.namelist[tag - 1].Split('\t').Length));
        data.getRandomTag();
        Assert.Equal(157, data.mList.Count);
    }

    [Fact]
    public void LoadingOpensItsSceneAfterItsCounter()
    {
        Player.Start("Loading");
        Play("wait 1.5");
        Assert.Equal("Loading", Player.Scene);
        Play("wait 0.5");
        Assert.Equal("Test", Player.Scene);
        PlayerPrefs.SetString("Level", "chengji");
        Player.Start("Loading");
        Play("wait 2");
        Assert.Equal("chengji", Player.Scene);
        Engine.Play("Loading");
        Find<LoadingLevel>("Loading").IsStart = true;
        Play("wait 2");
        Assert.Equal("Base", Player.Scene);
    }

    [Fact]
    public void FirstStartRegistersAndTheNextLoadsTheResultsFromTheServer()
    {
        Serve();
        Player.Start("Base");
        Play("wait 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("ID"));
        PlayerPrefs.SetInt("pass", 12);
        Results(1, 900);
        foreach (var key in new[] { "passBest", "AllTag", "onceBest" }) PlayerPrefs.SetInt(key, 0);
        Player.Start("Base");
        Play("wait 0.1");
        Assert.Equal((1, 12, 900, 900), (PlayerPrefs.GetInt("ID"), PlayerPrefs.GetInt("passBest"), PlayerPrefs.GetInt("AllTag"), PlayerPrefs.GetInt("onceBest")));
    }

    [Fact]
    public void LicenceCheckThatFailsEndsOnOver()
    {
        Player.Start("Start");
        Play("wait 1");
        Assert.Equal("Over", Player.Scene);
        Serve();
        Player.Start("Start");
        Play("wait 1");
        Assert.Equal(("Over", "Over"), (Player.Scene, PlayerPrefs.GetString("Over")));
    }

    [Fact]
    public void ResultsShowTheRankAndItsChange()
    {
        Serve();
        Results(7, 1000);
        PlayerPrefs.DeleteAll();
        Results(8, 500);
        Assert.Equal(("0,000,002", "-0002"), (Shown("Rank"), Shown("RankChange")));
        Results(8, 600);
        Assert.Equal(("0,000,001", "+0001"), (Shown("Rank"), Shown("RankChange")));
    }

    [Fact]
    public void GateStaysShutWithoutItsToken()
    {
        Serve();
        bool opened = false;
        Engine.Scenes["Main"] = () => opened = true;
        Player.Start("Over");
        new GameObject("Gate", typeof(WWWW));
        Play("wait 1");
        Engine.Scenes.Remove("Main");
        Assert.False(opened);
    }
}
