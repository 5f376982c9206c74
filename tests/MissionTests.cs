/*
 * Plays a level through text commands (aim, click, key, wait, show) passed to MainMenuTests.Do,
 * which returns the screen as text. Tests check that text plus static counters, PlayerPrefs and
 * scene objects. xUnit builds a new instance for each fact, so the constructor starts the host and
 * enters the level before every test. Kill and Health are shared helpers: Kill shoots enemies by
 * number, and Health finds the player's health component.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MissionTests
{
    public MissionTests()
    {
        // Runs before each test body and waits three seconds after entering the level, so every
        // test starts in a freshly loaded mission.
        Host.Start();
        Do("click Play", "click Level", "wait 3");
    }

    static string Do(params string[] commands)
    {
        // The result is the screen text after the last command, which the tests search with
        // Contains.
        return MainMenuTests.Do(commands);
    }

    /// <summary>Kills the enemies first to last, each with one shot at its head.</summary>
    static string Kill(int first, int last)
    {
        // Starts empty, so a range with first greater than last returns "".
        string screen = "";
        for (int n = first; n <= last; n++)
        {
            // Only the last screen is kept, so callers see the state after the final kill.
            screen = Do("aim Enemy" + n + "Head", "click Shoot");
        }
        return screen;
    }

    static PlayerHealthManager Health()
    {
        // Single throws unless exactly one PlayerHealthManager exists, which fails the test.
        return Engine.All<PlayerHealthManager>().Single();
    }

    [Fact]
    public void TwoBodyHitsOrOneHeadHitKillAndAKillCountsOnce()
    {
        // One body shot leaves Enemy1 alive; the second kills it without a head hit, so Headshot
        // stays 0.
        Do("aim Enemy1", "click Shoot");
        Assert.NotNull(GameObject.Find("Enemy1"));
        Assert.Contains("text Enemies: 1/3", Do("aim Enemy1", "click Shoot"));
        Assert.Null(GameObject.Find("Enemy1"));
        Assert.Equal(0, PlayerPrefs.GetInt("Headshot"));
        Kill(2, 2);
        // Damages the already killed Enemy2 again: deadEnemies stays 2 and cash stays 20, which is
        // 10 per kill, so a death is not counted twice.
        Engine.objects.First(o => o.name == "Enemy2").GetComponent<DamageManager>().ApplyDamage(60f, true);
        Assert.Equal(2, DamageManager.deadEnemies);
        Assert.Equal(20, DeadEnemiesCounter.earnedcash);
        Assert.Equal(1, PlayerPrefs.GetInt("Headshot"));
    }

    [Fact]
    public void KillsMoveTheCounterAndSwitchTheWavesUntilTheWinSavesTheCash()
    {
        int cash = PlayerPrefs.GetInt("Cash");
        // Kill numbers after which the wave changes; the wave shown is the number of switches at
        // or below n, plus one. For example, n = 5 gives Wave 2 and n = 22 gives Wave 7.
        int[] switches = { 3, 6, 10, 13, 17, 22 };
        Assert.Null(GameObject.Find("FinalHeli"));
        Assert.Contains("text Enemies: 1/3", Kill(1, 1));
        for (int n = 2; n <= 26; n++)
        {
            string screen = Kill(n, n);
            Assert.Contains("text Wave: " + (switches.Count(s => s <= n) + 1), screen);
            if (switches.Contains(n))
            {
                Assert.Contains("text Enemies: 0/", screen);
                // 22 is the last switch, so only it shows FinalWave.
                Assert.Contains(n == 22 ? "image FinalWave" : "image NewWave", screen);
                Assert.Contains("Sound: WaveChanger", Do("wait 3"));
            }
        }
        Assert.NotNull(GameObject.Find("FinalHeli"));
        string win = Kill(27, 27);
        Assert.Contains("text Kills: 27", win);
        Assert.Contains("text Headshots: 27", win);
        // 27 head kills at 10 each give 270; the double space is part of the expected text.
        Assert.Contains("text Cash:  270", win);
        Do("wait 1");
        // The mission cash is added to the saved Cash only after a further second.
        Assert.Equal(cash + 270, PlayerPrefs.GetInt("Cash"));
    }

    [Fact]
    public void TheDoorsOpenOnceAtSevenKills()
    {
        // Six kills leave the left door unrotated; the seventh turns both doors by 90 degrees
        // within a second.
        Kill(1, 6);
        Assert.Contains("LeftDoor active, position (-2, 0, 20), rotation (0, 0, 0)", Do("show LeftDoor"));
        Kill(7, 7);
        string shown = Do("wait 1", "show LeftDoor", "show RightDoor");
        Assert.Contains("LeftDoor active, position (-2, 0, 20), rotation (0, -90, 0)", shown);
        Assert.Contains("RightDoor active, position (2, 0, 20), rotation (0, 90, 0)", shown);
    }

    [Fact]
    public void TheBladesTurnAndStopAfterFifteenSeconds()
    {
        Kill(1, 22);
        Transform blades = GameObject.Find("Blades").transform;
        // Timed from the 22nd kill: the blades still turn between 14 and 14.5 seconds and hold
        // still from 15.5 to 17.5.
        Do("wait 14");
        float turning = blades.eulerAngles.y;
        Do("wait 0.5");
        Assert.NotEqual(turning, blades.eulerAngles.y);
        Do("wait 1");
        float stopped = blades.eulerAngles.y;
        Do("wait 2");
        Assert.Equal(stopped, blades.eulerAngles.y);
    }

    [Fact]
    public void EscapePausesAndResumeRetryAndHomeLeaveThePause()
    {
        Kill(1, 1);
        string paused = Do("key Escape");
        Assert.Contains("Interstitial ad shown", paused);
        // One kill gives 10 mission cash; TotalCash shows the saved value.
        Assert.Contains("text CurrentCash: 10", paused);
        Assert.Contains("text TotalCash: " + PlayerPrefs.GetInt("Cash"), paused);
        float time = Time.time;
        Assert.Contains("button Resume", Do("wait 1"));
        // While paused, time does not advance.
        Assert.Equal(time, Time.time);
        Assert.Contains("button Pause", Do("click Resume"));
        Assert.False(iMove.pause);
        Assert.True(Time.time > time);
        Do("key Escape");
        // Retry restarts the mission, so the counter returns to 0/3.
        Assert.Contains("text Enemies: 0/3", Do("click Retry"));
        // The retried mission starts from no cash.
        Assert.Contains("text CurrentCash: 0", Do("key Escape"));
        Assert.Contains("[MainMenu]", Do("click Home"));
    }

    [Fact]
    public void AlertedEnemiesTakeCoverFaceThePlayerAndShootUntilGameOverSavesTheCashOnce()
    {
        int cash = PlayerPrefs.GetInt("Cash");
        Kill(1, 1);
        Do("wait 4");
        Transform enemy = GameObject.Find("Enemy2").transform;
        Vector3 toPlayer = GameObject.Find("Player").transform.position - enemy.position;
        // Four seconds after the first kill, Enemy2 has moved to cover at (-10, 0, 40).
        Assert.True(Vector3.Distance(enemy.position, new Vector3(-10f, 0f, 40f)) < 0.01f);
        // Normalizes toPlayer by hand; a dot product above 0.999 means Enemy2 faces the player
        // within about 2.6 degrees.
        Assert.True(Vector3.Dot(enemy.forward, toPlayer * (1f / toPlayer.magnitude)) > 0.999f);
        Assert.Contains("image HealthBar width 0.9", Do("wait 2"));
        // Twenty more seconds of enemy fire end the game and show the one kill and its 10 cash.
        string over = Do("wait 20");
        Assert.Contains("text Kills: 1", over);
        Assert.Contains("text Cash:  10", over);
        Do("wait 1");
        Assert.Equal(cash + 10, PlayerPrefs.GetInt("Cash"));
    }

    [Fact]
    public void BuyHealthNeedsAHundredCashAndTheWatchedVideoRefillsHealthForIt()
    {
        Assert.Contains("BuyHealth is not interactable", Do("click BuyHealth"));
        // Ten kills give the 100 cash that BuyHealth needs; the body shot on Enemy11 then draws
        // fire that leaves the player at 85 health.
        Kill(1, 10);
        Do("aim Enemy11", "click Shoot", "wait 7");
        Assert.Equal(85f, Health().cur_Health);
        Assert.Contains("button WatchVideo", Do("click BuyHealth"));
        Assert.Equal(0f, Time.timeScale);
        Assert.Contains("button BuyHealth", Do("click Cancel"));
        Assert.Contains("text Info: Health Refilled", Do("click BuyHealth", "click WatchVideo"));
        Assert.Equal(100f, Health().cur_Health);
        // The refill spends all 100, so the button becomes disabled right after.
        Assert.Equal(0, DeadEnemiesCounter.earnedcash);
        Assert.Contains("button BuyHealth (disabled)", Do("wait 0.1"));
    }

    [Fact]
    public void ZoomTogglesTheScopeAndStepsTheViewBetweenItsEnds()
    {
        Camera camera = GameObject.Find("Player").GetComponent<Camera>();
        Assert.Contains("image Scope", Do("click Zoom"));
        // The scope sets the view to 40, and three ZoomIn steps take it to 10, the narrowest,
        // which disables ZoomIn.
        Assert.Equal(40f, camera.fieldOfView);
        Assert.Contains("ZoomOut is not interactable", Do("click ZoomOut"));
        Assert.Contains("button ZoomIn (disabled)", Do("click ZoomIn", "click ZoomIn", "click ZoomIn"));
        Assert.Equal(10f, camera.fieldOfView);
        GunHanddle gun = GameObject.Find("Player").GetComponent<GunHanddle>();
        // Steps past either end are clamped: index 3 at the top and 0 at the bottom.
        gun.ZoomAdjust(1);
        Assert.Equal(3, camera.GetComponent<Gun>().IndexZoom);
        gun.ZoomAdjust(-1);
        gun.ZoomAdjust(-1);
        gun.ZoomAdjust(-1);
        gun.ZoomAdjust(-1);
        Assert.Equal(0, camera.GetComponent<Gun>().IndexZoom);
        // Shooting hides the scope and disables Zoom; the scope returns within 0.4 seconds.
        string shot = Do("click Shoot");
        Assert.DoesNotContain("image Scope", shot);
        Assert.Contains("button Zoom (disabled)", shot);
        Assert.Contains("image Scope", Do("wait 0.4"));
        Assert.DoesNotContain("image Scope", Do("click Zoom"));
        // Leaving the scope restores the normal view of 60.
        Assert.Equal(60f, camera.fieldOfView);
    }

    [Fact]
    public void TestRetryLoadsTheSnowMission()
    {
        Assert.Contains("[SnowMission]", Do("click TestRetry"));
    }
}
