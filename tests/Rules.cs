/*
 * Checks the scan's timing by reading scene objects directly: one test starts the scanner bar by
 * hand and samples its height between waits, and the other counts the characters typed after a
 * scan.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The timing rules that the scan rests on.
/// </summary>
public class Rules : Player
{
    [Fact]
    public void TheScannerBarWaitsItsDelayThenStepsByATenthUpToOne()
    {
        Play("click PlayButton");
        GameObject bar = GameObject.Find("ScannerImage");
        bar.GetComponent<Detector>().Show(1);
        Play("wait 0.9");
        Assert.Equal(0, bar.transform.localScale.y);
        Play("wait 0.35");
        Assert.InRange(bar.transform.localScale.y, 0.35f, 0.65f);
        Play("wait 0.5");
        Assert.Equal(1, bar.transform.localScale.y);
    }

    [Fact]
    public void TheResultIsTypedOneCharacterEachPoint12Seconds()
    {
        Play("click PlayButton", "wait 0.1", "click ScanButton", "wait 0.75");
        // 0.75 s at one character each 0.12 s gives 6 characters, at 0.72 s.
        Assert.Equal(6, GameObject.Find("DetectionText").GetComponent<Text>().text.Length);
    }
}
