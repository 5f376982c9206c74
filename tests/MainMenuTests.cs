/*
 * These xUnit tests play the main menu through Host.Run and check the screen text that each
 * command prints. Every test gets a fresh instance whose constructor reloads MainMenu through
 * Host.Start. That clears the objects and routines, but static state survives from test to test:
 * PlayerPrefs, Engine.quit, Time.time and AudioListener.pause. The tests therefore read the saved
 * cash before acting and reset the quit flag themselves.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MainMenuTests
{
    public MainMenuTests()
    {
        Host.Start();
    }

    /// <summary>Runs the commands as a player types them and returns all that they printed.</summary>
    public static string Do(params string[] commands)
    {
        // A new writer per call makes the returned text hold only these commands' lines. The
        // console stays redirected to it afterwards.
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        foreach (string command in commands)
        {
            Host.Run(command);
        }
        return output.ToString();
    }

    [Fact]
    public void PlayOpensTheLevelSelectionAndBackClosesIt()
    {
        string screen = Do("click Play");
        Assert.Contains("Sound: Reload", screen);
        Assert.Contains("button Level", screen);
        Assert.DoesNotContain("button Play", screen);
        Assert.Contains("button Play", Do("click Back"));
        Assert.Contains("No button Level on screen", Do("click Level"));
    }

    [Fact]
    public void EscapeAsksBeforeQuittingNoStaysAndYesQuits()
    {
        Assert.Contains("button Yes", Do("key Escape"));
        Assert.Contains("button Play", Do("click No"));
        Do("key Escape", "click Yes");
        Assert.True(Engine.quit);
        // The flag is static and would otherwise still be set in later tests.
        Engine.quit = false;
    }

    [Fact]
    public void LevelShowsATipWhileTheMissionLoadsThreeSecondsLater()
    {
        string screen = Do("click Play", "click Level");
        GeneratingRandomtips tips = Engine.All<GeneratingRandomtips>().Single();
        Assert.Contains(tips.info.text, tips.tips);
        Assert.Contains("text Tip: " + tips.info.text, screen);
        Assert.Contains("Activity indicator: InversedLarge", screen);
        // 2.9 s gives 145 frames and 0.1 s gives 5 more. The switch to the mission scene must land
        // within those last five frames, about three seconds after the click.
        Assert.DoesNotContain("[abc]", Do("wait 2.9"));
        Assert.Contains("[abc]", Do("wait 0.1"));
    }

    [Fact]
    public void MoreAndRateOpenTheirAddressesAndShareSharesTheSavedCash()
    {
        Assert.Contains("Open URL: https://play.google.com/store/apps/dev?id=", Do("click More"));
        Assert.Contains("Open URL: https://play.google.com/store/apps/details?id=com.example.sniper", Do("click Rate"));
        Assert.Contains("My Best Score: " + PlayerPrefs.GetInt("Cash"), Do("click Share"));
    }

    [Fact]
    public void SoundOnMutesAndSoundOffPlaysAgain()
    {
        string screen = Do("click SoundOn");
        Assert.Contains("button SoundOff", screen);
        Assert.DoesNotContain("button SoundOn", screen);
        Assert.DoesNotContain("Sound: Reload", Do("click Play", "click Back"));
        Assert.Contains("button SoundOn", Do("click SoundOff"));
        Assert.Contains("Sound: Reload", Do("click Play"));
    }

    [Fact]
    public void FreeCashAddsTwentyToTheSavedCashOnce()
    {
        // The saved cash is read first because PlayerPrefs outlives each test and other tests may
        // have changed it.
        int cash = PlayerPrefs.GetInt("Cash");
        string screen = Do("click FreeCash", "wait 1");
        Assert.Contains("Rewarded video played", screen);
        Assert.Contains("text Score: " + (cash + 20), screen);
        Assert.Equal(cash + 20, PlayerPrefs.GetInt("Cash"));
    }

    [Fact]
    public void ThePromotionShowsAGameIconAndOpensTheLinkOfThatIcon()
    {
        Sprite icon = Engine.All<Button>().Single(b => b.gameObject.name == "Promotion").image.overrideSprite;
        Assert.StartsWith("GameIcon", icon.name);
        // Substring(8) drops "GameIcon", leaving the digit that BuildMainMenu also put at the end
        // of the matching link.
        Assert.Contains("details?id=com.example.game" + icon.name.Substring(8), Do("click Promotion"));
    }
}
