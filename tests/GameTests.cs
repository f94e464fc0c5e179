/*
 * Each test drives Host as typed input would: the constructor sends Console output to a
 * StringWriter, runs Host.Begin, which reloads the scene, and keeps what the title printed. Play
 * feeds lines through Host.Line and returns only the text those lines printed. The helpers read
 * scene objects to pick right or wrong keys and to check the timer, the fruit and the screen.
 * Tests run one at a time because the engine's world is static.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityStandIn;
using Xunit;

// The engine stand-in is one static world, as Unity's is.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the example's scene as the start does, plays typed lines and reads what they print.
public class GameTests
{
    /// <summary>
    /// These are the arrow sprite suffixes in Setup's order. Arrow strips the six letters of
    /// arrow_, so a tip showing arrow_left gives 2.
    /// </summary>
    static readonly string[] Arrows = { "up", "down", "left", "right" };

    readonly StringWriter output = new StringWriter();
    readonly string begun;

    public GameTests()
    {
        Console.SetOut(output);
        Host.Begin();
        begun = output.ToString();
    }

    string Play(params string[] lines)
    {
        // The writer is never cleared, so the text before this length belongs to earlier lines and
        // is cut off.
        int from = output.GetStringBuilder().Length;
        foreach (var line in lines) Host.Line(line);
        return output.ToString().Substring(from);
    }

    static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name);

    /// <summary>
    /// Needs the tip to have a sprite, so it is only called once a stage has set the tips.
    /// </summary>
    static int Arrow(int tip) => Array.IndexOf(Arrows, Find("tip_" + tip).GetComponent<SpriteRenderer>().sprite.name.Substring(6));

    /// <summary>
    /// Same order as Arrows and the scene's direction keys, so Keys[Arrow(tip)] is the key for that
    /// tip.
    /// </summary>
    static readonly string[] Keys = { "UpArrow", "DownArrow", "LeftArrow", "RightArrow" };

    // The arrow key that the tip shows, and one that it doesn't.
    static string Key(int tip) => Keys[Arrow(tip)];
    /// <summary>
    /// The next key round the cycle, e.g. right gives up, which is never the tip's own.
    /// </summary>
    static string Wrong(int tip) => Keys[(Arrow(tip) + 1) % 4];

    // Space, then the countdown: stage 1 has begun and runs 9 s more.
    void Begin() => Play("Space", "wait 5");

    // Hits the stage's first tips, then waits until the next stage or the result comes.
    string Stage(int hits)
    {
        string printed = string.Concat(Enumerable.Range(0, hits).Select(i => Play(Key(i))));
        // Polls in quarter seconds, at most 50 times or 12.5 s, until what has been printed, hits
        // included, holds either marker.
        for (int i = 0; i < 50 && !Regex.IsMatch(printed, "系统生成序列|结束了"); i++) printed += Play("wait 0.25");
        return printed;
    }

    /// <summary>
    /// digit_dain is replaced before digit_ is stripped, or else dain would be left. Sprites
    /// digit_0, digit_9, digit_dain, digit_0, digit_0 read as 09.00.
    /// </summary>
    static string Timer() => string.Concat(Enumerable.Range(0, 5).Select(i =>
        Find("time_" + i).GetComponent<UnityEngine.UI.Image>().sprite.name.Replace("digit_dain", ".").Replace("digit_", "")));

    /// <summary>
    /// Prefabs stay inactive and destroyed clones leave the object list, so this is the fruit in
    /// play, in creation order.
    /// </summary>
    static GameObject[] Fruits() => Engine.Objects.Where(o => o.GetComponent<FuitsManager>() != null && o.activeSelf).ToArray();

    [Fact]
    public void TitleThenCountdownThenTheFirstStage()
    {
        Assert.Matches("audio: Play Event_bgm_1[01]", begun);
        Assert.EndsWith("screen: btn_Start imageTitle\n", begun);

        string[] countdown = { "TimeDown_3", "TimeDown_2", "TimeDown_1", "TimeDown_Start" };
        Assert.Contains("air_ui_", Play("Space"));
        foreach (var image in countdown)
        {
            string printed = Play("wait 1");
            Assert.Contains(image == "TimeDown_Start" ? "aradburger_start" : "oculus_ui_count", printed);
            // Each name is checked with a leading space, which every name on the screen line has,
            // so exactly one countdown image shows per second.
            Assert.Equal(new[] { image }, countdown.Where(i => Host.Screen().Contains(" " + i)).ToArray());
        }

        string order = Regex.Match(Play("wait 1"), "系统生成序列：(\\d{5})").Groups[1].Value;
        Assert.Equal(order, string.Concat(Enumerable.Range(0, 5).Select(Arrow)));
        Assert.Contains("btn_up btn_down btn_left btn_right", Host.Screen());
        Assert.Equal(5, Fruits().Length);
        Assert.Contains("gun_1 gun_2 gun_3 gun_4 gun_5 gun_6 ", Host.Screen());
        Assert.Equal("09.00", Timer());
    }

    [Fact]
    public void ARightKeyShootsItsFruitWhichIsGoneLater()
    {
        Begin();
        var fruits = Fruits();
        Assert.Matches("panda_ui_cards_0\\d\n打对了", Play(Key(0)));
        Assert.Equal(Find("tip_0").transform.position.x + 0.05f, Find("buling(Clone)").transform.position.x);
        Assert.Equal(fruits[0].transform.position.x + 0.05f, Find("shoot(Clone)").transform.position.x);

        string printed = Play("wait 1");
        Assert.Contains("碰到子弹\nanimator " + fruits[0].name + ": isDie = True\naudio: PlayOneShot mon_water_hit_0", printed);
        Assert.True(fruits[0].GetComponent<Animator>().GetBool("isDie"));
        Assert.Equal(fruits.Skip(1), Fruits());
        Assert.Null(Find("buling(Clone)"));
        Assert.Null(Find("shoot(Clone)"));
        // gun_5 straight before time_0 means gun_6 is no longer drawn: one shot of six is spent.
        Assert.Contains("gun_5 time_0", Host.Screen());
    }

    [Fact]
    public void RightButtonsShootInTheTipsOrder()
    {
        Begin();
        var fruits = Fruits();
        string[] buttons = { "def_button_up", "def_button_down", "def_button_left", "def_button_right" };
        string sound = "panda_ui_cards_0" + (Arrow(0) + 1);
        string printed = Play("BuildManager." + buttons[Arrow(0)], "BuildManager." + buttons[Arrow(1)]);
        Assert.Contains("打对了\naudio: PlayOneShot " + sound, printed);
        Assert.Equal(2, Regex.Matches(printed, "打对了").Count);
        var bullets = Engine.Objects.Where(o => o.name == "shoot(Clone)").Select(o => o.transform.position.x);
        // Bullets come in creation order, so they pair with the first two fruits.
        Assert.Equal(fruits.Take(2).Select(f => f.transform.position.x + 0.05f), bullets);

        // A miss, then the last three tips: the sixth shot hits the last fruit and ends the stage.
        Assert.Contains("挑战成功1", Play(new[] { (Arrow(2) + 1) % 4, Arrow(2), Arrow(3), Arrow(4) }.Select(a => "BuildManager." + buttons[a]).ToArray()));
    }

    [Fact]
    public void AWrongPressCostsAShotAndKeepsTheTip()
    {
        Begin();
        string printed = Play(Wrong(0));
        Assert.Contains("打错了，子弹减少1", printed);
        Assert.NotNull(Find("buling(Clone)"));
        // A miss still makes the buling clone but fires no shot.
        Assert.Null(Find("shoot(Clone)"));

        Assert.Contains("打对了", Play(Key(0), "wait 1"));
        Assert.Equal(4, Fruits().Length);
        // gun_4 before time_0 means two shots are gone, one for the miss and one for the hit.
        Assert.Contains("gun_4 time_0", Host.Screen());
        Assert.Contains("挑战成功1", Play(Key(1), Key(2), Key(3), Key(4)));
    }

    [Fact]
    public void ArrowsShootNothingBeforeTheStage()
    {
        string printed = Play("UpArrow", "BuildManager.def_button_up", "Space", "wait 2", "DownArrow", "BuildManager.def_button_down");
        // The hit and miss lines both contain this character, so neither was printed.
        Assert.DoesNotContain("打", printed);
        Assert.DoesNotContain("(Clone)", printed);
    }

    [Fact]
    public void AStageEndsOnTimeOnAllHitsOrOnTheLastShot()
    {
        Begin();
        var firstFruits = Fruits();
        Assert.Contains("阶段时间到了1", Play("wait 9"));
        Assert.Equal("00.00", Timer());
        Assert.Contains(" nextTip ", Host.Screen());
        Assert.Contains("系统生成序列", Play("wait 2"));
        Play("wait 1");
        Assert.Equal("07.00", Timer());
        // The second stage's fruit are all new clones.
        Assert.Empty(Fruits().Intersect(firstFruits));
        Assert.Equal(5, Fruits().Length);

        Assert.Contains("挑战成功1", Play(Enumerable.Range(0, 5).Select(Key).ToArray()));
        Assert.DoesNotContain("打", Play(Key(0), "wait 1"));
        Play("wait 1", "wait 0.5");
        Assert.Contains("gun_6 time_0", Host.Screen());

        string printed = Play(Enumerable.Repeat(Wrong(0), 6).ToArray());
        Assert.Equal(5, Regex.Matches(printed, "打错了").Count);
        // The printed text ends with a newline, so Split leaves an empty last entry. Skipping it
        // and the screen line gives the line the sixth press printed.
        Assert.EndsWith("子弹用完1", printed.Split('\n').Reverse().Skip(2).First());
    }

    [Theory]
    [InlineData(2, "gameOverTip1", "gameOverTip2", "win", "7")]
    [InlineData(1, "gameOverTip2", "gameOverTip1", "lose", "6")]
    public void SeventeenHitsWinAndFewerLoseWithTheScoreShown(int stageFourHits, string panel, string other, string sound, string lastDigit)
    {
        Begin();
        // Stage counts 5, 5, 5 and then 2 or 1 make 17 or 16 hits, read back as score digits 1 and
        // 7 or 1 and 6.
        string printed = string.Concat(new[] { 5, 5, 5, stageFourHits }.Select(Stage)) + Play("wait 0.25");
        Assert.Contains(" lastTip ", printed);
        Assert.InRange(float.Parse(Timer(), CultureInfo.InvariantCulture), 2.5f, 3f);
        // Stage(0) presses nothing and waits the last stage out until the end marker.
        Assert.Contains("结束了！！1\naudio: PlayOneShot waterbuoy_game_" + sound, Stage(0));
        Assert.StartsWith("screen: " + panel + " tip_0", Host.Screen());
        Assert.Contains($" {panel}_score_0=digit_Num_1 {panel}_score_1=digit_Num_{lastDigit} ", Host.Screen());
        Assert.DoesNotContain(other, Host.Screen());
    }

    [Fact]
    public void RestartRunsTheCountdownAndANewGameFromNoScore()
    {
        Begin();
        // Fifteen hits over five stages leave a score of 15 on the losing panel, which a restarted
        // game must bring back to 00.
        foreach (int hits in new[] { 5, 5, 5, 0, 0 }) Stage(hits);
        Assert.Contains("gameOverTip2_score_0=digit_Num_1 gameOverTip2_score_1=digit_Num_5", Host.Screen());
        Assert.Contains("air_ui_", Play("BuildManager.def_reStartGame"));
        Assert.DoesNotContain("gameOverTip2", Host.Screen());

        string printed = Play("wait 5");
        Assert.Equal(3, Regex.Matches(printed, "oculus_ui_count").Count);
        Assert.Contains("系统生成序列", printed);
        Assert.Equal("09.00", Timer());
        Assert.Contains("gun_6 time_0", Host.Screen());
        foreach (int hits in new[] { 0, 0, 0, 0, 0 }) Stage(hits);
        Assert.Contains("gameOverTip2 ", Host.Screen());
        Assert.Contains("gameOverTip2_score_0=digit_Num_0 gameOverTip2_score_1=digit_Num_0", Host.Screen());
    }

    [Fact]
    public void HelpShowsAndHides()
    {
        Assert.Contains("audio: PlayOneShot waterbuoy_game_click", Play("BuildManager.def_show_help"));
        Assert.Equal("screen: btn_Start imageTitle helpTip", Host.Screen());
        Assert.Contains("audio: PlayOneShot waterbuoy_game_count", Play("BuildManager.def_hide_help"));
        Assert.Equal("screen: btn_Start imageTitle", Host.Screen());
    }

    [Fact]
    public void ExitMidStageReloadsTheTitle()
    {
        Begin();
        var audio = AudioManager.Instance;
        string printed = Play(Key(0), "BuildManager.def_exitGame", "wait 1");
        // Leaving play stops the old music, and the reloaded scene's AudioManager starts title
        // music again.
        Assert.Matches("audio: Stop Event_bgm_1[01]\naudio: Play Event_bgm_1[01]\n", printed);
        Assert.Equal("screen: btn_Start imageTitle", Host.Screen());
        Assert.Empty(Fruits());
        Assert.NotSame(audio, AudioManager.Instance);
        Assert.Equal("Game", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void TheCreatorLinkReachesOpenURLAndPlayGoesOn()
    {
        // The link is only printed, and the Space after it still starts the countdown.
        string printed = Play("BuildManager.def_go_my", "Space");
        Assert.Contains("OpenURL: https://creator.example/\n", printed);
        Assert.Contains("air_ui_", printed);
    }

    [Fact]
    public void MusicPausesAndResumes()
    {
        string music = Regex.Match(begun, "Play (Event_bgm_1[01])").Groups[1].Value;
        // x reaches rePlayMusic as its one string argument.
        string printed = Play("AudioManager.PauseMusic", "AudioManager.rePlayMusic x");
        Assert.Contains("audio: Pause " + music + "\n", printed);
        Assert.Contains("audio: UnPause " + music + "\n", printed);
    }
}
