/*
 * Drives the example program through actions and checks what it prints. xUnit builds a new test
 * class instance for each test, and its Player constructor sends console output into a
 * StringWriter, clears the quit flag and loads the Menu scene. Play feeds each action to
 * Program.Act and returns all output so far, and Shown picks the values of lines that start with a
 * given label, oldest first. Tests run one at a time because the console, the scene and the device
 * values are static and shared.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the app as a person does, through the example's scenes and frames, and reads what it prints.
/// </summary>
public abstract class Player
{
    protected readonly StringWriter output = new StringWriter();

    protected Player()
    {
        Console.SetOut(output);
        // The flag is static, so a quit from an earlier test would otherwise still be set.
        Application.quitCalled = false;
        Program.Load("Menu");
    }

    protected string Play(params string[] actions)
    {
        foreach (string action in actions)
        {
            Program.Act(action);
        }
        return output.ToString();
    }

    protected string[] Shown(string what)
    {
        // For example, the line "scanner bar: 1" with what = "scanner bar" gives "1", because the
        // label and ": " are cut off.
        return output.ToString().Split('\n').Where(l => l.StartsWith(what + ": ")).Select(l => l.Substring(what.Length + 2)).ToArray();
    }
}

public class Jobs : Player
{
    [Fact]
    public void PlayLoadsTheGameScene()
    {
        Assert.Contains("scene Game", Play("click PlayButton"));
    }

    [Fact]
    public void QuitEndsTheRun()
    {
        Assert.EndsWith("quit\n", Play("click QuitButton"));
    }

    [Fact]
    public void TheCameraPlaysInViewAndStopsWhenTheSceneGoes()
    {
        Assert.Contains("camera on: Camera", Play("click PlayButton", "wait 0.1"));
        Assert.Equal("Camera", Shown("view").Last());
        Program.Load("Menu");
        Assert.Contains("camera off: Camera", output.ToString());
    }

    [Fact]
    public void ScanFreezesThePictureAndTypesAResultUnderTheBar()
    {
        Play("click PlayButton", "camera 0.5 0.25 1", "click ScanButton", "camera 0 0 0", "wait 2");
        // The camera turned black after the scan, so a result still reading 0.5 0.25 1 shows the
        // picture taken at the scan.
        Assert.Equal("640x480 0.5 0.25 1", Shown("result").Last());
        Assert.Equal("1", Shown("scanner bar").Last());
        Match result = Regex.Match(Shown("detection").Last(), "^(Male|Female), ([0-9]+)$");
        Assert.True(result.Success);
        Assert.InRange(int.Parse(result.Groups[2].Value), 5, 40);
        Play("wait 3.5");
        Assert.Equal("1", Shown("scanner bar").Last());
        Play("wait 2");
        Assert.Equal("0", Shown("scanner bar").Last());
    }

    [Fact]
    public void BackStopsTheCameraAndLoadsTheMenu()
    {
        Assert.EndsWith("camera off: Camera\nscene Menu\n", Play("click PlayButton", "wait 0.1", "click BackButton"));
    }

    [Fact]
    public void AnAdShowsOnStartAndOnEveryScanAfterTheFirst()
    {
        int Ads() => Regex.Matches(output.ToString(), "ad shown: ").Count;
        Play("click PlayButton", "wait 0.1");
        Assert.Equal(1, Ads());
        Play("click ScanButton");
        Assert.Equal(1, Ads());
        Play("click ScanButton", "click ScanButton");
        // The first scan shows no ad, and the second and third each show one.
        Assert.Equal(3, Ads());
    }

    [Fact]
    public void TheCompassTurnsAgainstTheHeading()
    {
        Play("click PlayButton", "heading 90", "wait 0.1");
        Assert.Equal("-90", Shown("compass").Last());
    }

    [Fact]
    public void TheRandomTextGrowsBreaksAndClears()
    {
        Play("click PlayButton");
        // The 30 waits of 0.5 s add 30 random lines to the one printed after the click, so
        // texts[1] is read at 0.5 s and texts[10] at 5 s.
        Play(Enumerable.Repeat("wait 0.5", 30).ToArray());
        string[] texts = Shown("random");
        Assert.Contains(texts, t => t.Contains(' ') && t.Contains('|'));
        Assert.All(texts, t => Assert.InRange(t.Length, 0, 112));
        Assert.Contains(texts.Zip(texts.Skip(1)), pair => pair.Second.Length < pair.First.Length);
        Assert.True(texts[10].Length > texts[1].Length);
    }
}
