using System;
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
        int from = output.GetStringBuilder().Length;
        foreach (var line in lines) Host.Line(line);
        return output.ToString().Substring(from);
    }

    static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name);

    static int Arrow(int tip) => Array.IndexOf(Arrows, Find("tip_" + tip).GetComponent<SpriteRenderer>().sprite.name.Substring(6));

    // The arrow key that the tip shows.
    static string Key(int tip) => new[] { "UpArrow", "DownArrow", "LeftArrow", "RightArrow" }[Arrow(tip)];

    static string Timer() => string.Concat(Enumerable.Range(0, 5).Select(i =>
        Find("time_" + i).GetComponent<UnityEngine.UI.Image>().sprite.name.Replace("digit_dain", ".").Replace("digit_", "")));

    static string[] Fruits() => Engine.Objects.Where(o => o.GetComponent<FuitsManager>() != null && o.activeSelf).Select(o => o.name).ToArray();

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
            Assert.Equal(new[] { image }, countdown.Where(i => Host.Screen().Contains(" " + i)).ToArray());
        }

        string order = Regex.Match(Play("wait 1"), "系统生成序列：(\\d{5})").Groups[1].Value;
        Assert.Equal(order, string.Concat(Enumerable.Range(0, 5).Select(Arrow)));
        Assert.Contains("btn_up btn_down btn_left btn_right", Host.Screen());
        Assert.Equal(5, Fruits().Length);
        Assert.Contains("gun_1 gun_2 gun_3 gun_4 gun_5 gun_6 ", Host.Screen());
        Assert.Equal("09.00", Timer());
    }
}
