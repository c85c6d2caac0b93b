/*
 * Checks the limits the features rest on: firing delays and stock, what the Gunship lacks, where
 * rockets land, when levels and craft stay locked, how unlocks and payouts add up over missions,
 * and the exit, pause and failure dialogs with their effect on Time.timeScale. It uses the same
 * GameTest helpers and reads prefs, drawn items, the loaded scene and active objects.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the features rest on.</summary>
public class RuleTests : GameTest
{
    [Fact]
    public void WeaponsKeepTheirDelaysAndCounts()
    {
        ChooseTiger();
        Play();
        // Holding fire for five frames still yields one pair, and the rocket hold and later tap
        // leave the count at two.
        Run("key V 5");
        Assert.Equal(2, Count("Bullet(Clone)"));
        Run("hold 998 158 10");
        Assert.Equal(2, Count("RocketPrefab(Clone)"));
        Run("frames 30", "tap 998 50");
        Assert.Equal(2, Count("RocketPrefab(Clone)"));
        Run("key F 5");
        Assert.Equal(2, Count("GuideMissilePrefab(Clone)"));
        // Two guided missiles and a counter of 0 mean the Tiger's stock is spent after two.
        Assert.Equal(0, Weapons.GuidedMissileCount);
        // A second strike tap after the first jet is gone sends nothing, so Attack is logged once.
        Run("tap 1130 182", "frames 100", "tap 1130 182");
        Assert.Equal(0, Count("AlliedJet(Clone)"));
        Assert.Single(Log, "Attack");
    }

    [Fact]
    public void TheGunshipHasNoMissileOrStrikeButtons()
    {
        Menu();
        Play();
        Assert.False(Drawn("Missiles_Off") || Drawn("DropBombs_Off"));
        Assert.Equal(new[] { "Gunship" }, Engine.Active().Select(g => g.name).Intersect(new[] { "Gunship", "BlackHawk", "Mi24", "Tiger", "F16" }));
    }

    [Fact]
    public void RocketsLandTwoUnitsRightAndLeftOfTheCrosshairPoint()
    {
        Menu();
        Play();
        // Puts the player at (60, 40, 0) and lets one frame update the crosshair point before it
        // is read.
        Find("Player").position = new Vector3(60, 40, 0);
        Run("frames 1");
        Vector3 aim = Weapons.CrossHairTargetPos;
        Run("key B 1", "frames 30");
        Vector3[] blasts = Engine.Active().Where(g => g.name == "Explosion(Clone)").Select(g => g.transform.position).ToArray();
        Assert.Equal(2, blasts.Length);
        // Each blast must fall within 1 unit of the aim point shifted 2 units along +x or -x, and
        // from there no soldier is hit.
        Assert.Contains(blasts, b => Vector3.Distance(b, aim + Vector3.right * 2) < 1);
        Assert.Contains(blasts, b => Vector3.Distance(b, aim - Vector3.right * 2) < 1);
        Assert.All(Soldiers, s => Assert.Equal("target", s.tag));
    }

    [Fact]
    public void TheCraftClimbsOnlyWhenTheGroundIsWithin30Units()
    {
        Menu();
        Play();
        Transform player = Find("Player");
        Run("frames 10");
        // At rest the craft holds y = 40 exactly; only after 120 frames of forward flight has it
        // climbed above 45.
        Assert.Equal(40, player.position.y);
        Run("hold 140 223 120");
        Assert.True(player.position.y > 45);
    }

    [Fact]
    public void LockedLevelsStayShut()
    {
        Menu();
        // Tapping the locked second mission leaves mission select, scene 9, loaded; scene 10
        // likewise ignores a locked button.
        Run("tap 1030 75", "tap 526 381");
        Assert.Equal(9, Application.loadedLevel);
        Engine.Load(10);
        Run("tap 508 429");
        Assert.Equal(10, Application.loadedLevel);
    }

    [Fact]
    public void WinningEachMissionOpensTheNextAndTheEighthButtonPlaysLevel6()
    {
        Menu();
        string[] buttons = { "200 381", "526 381", "744 381", "1064 381", "200 194", "526 194", "744 194" };
        for (int level = 1; level <= 7; level++)
        {
            // MI24_LOCKED_KEY must exist only once three missions are won, checked before each of
            // levels 1 to 7.
            Assert.Equal(level >= 4, PlayerPrefs.All.ContainsKey(AppLevelData.MI24_LOCKED_KEY));
            Play(buttons[level - 1]);
            Assert.Equal(level, Application.loadedLevel);
            WinMission();
            Assert.Equal(level + 1, PlayerPrefs.GetInt("Level"));
        }
        // Seven wins at 500 each add up to 3500.
        Assert.Equal(3500, PlayerPrefs.GetInt("TotalDoller"));
        // The eighth button loads scene 6; scene 8 is the menu.
        Play("1064 194");
        Assert.Equal(6, Application.loadedLevel);
    }

    [Fact]
    public void TooLittleMoneyLeavesACraftLockedAndALockedF16CannotBeChosen()
    {
        Menu();
        Assert.False(Drawn("Next_off"));
        // With the 10 coins of one share, neither the Mi24 nor the F16 can be bought and the coins
        // stay at 10.
        Run("tap 76 115", "tap 275 75", "tap 1152 360", "tap 1152 360", "tap 627 375");
        Assert.Equal(0, PlayerPrefs.GetInt("Mi24"));
        Run("tap 1152 360", "tap 1152 360", "tap 627 375");
        Assert.Equal(0, PlayerPrefs.GetInt("F16"));
        Assert.Equal(10, PlayerPrefs.GetInt("TotalCoins"));
        Run("tap 198 640");
        // The 100 share taps in all must come to just what the F16 costs, as TotalCoins ends at 0
        // once it is bought.
        for (int share = 0; share < 99; share++) Run("tap 76 115");
        Run("tap 275 75", "tap 1152 360", "tap 1152 360", "tap 1152 360", "tap 1152 360", "tap 627 375", "tap 198 640", "tap 1152 360");
        Assert.Equal(0, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal("F16", AppLevelData.PlayerHelicopter);
        // From the F16, the menu's other arrow steps back to the Gunship, and stepping forward
        // again reaches the F16 with no disabled next arrow drawn.
        Run("tap 128 360");
        Assert.Equal("Gunship", AppLevelData.PlayerHelicopter);
        Run("tap 275 75", "tap 1152 360", "tap 1152 360", "tap 1152 360", "tap 627 375", "tap 198 640", "tap 1152 360", "tap 1152 360", "frames 1");
        Assert.Equal("F16", AppLevelData.PlayerHelicopter);
        Assert.False(Drawn("Next_off"));
        Assert.DoesNotContain(Log, line => line.StartsWith("Exception"));
    }

    [Fact]
    public void EscapeOpensTheExitDialogWhoseCrossReturnsAndTickQuits()
    {
        Menu();
        // Escape shows the exit dialog; its cross at 756 315 returns to the menu, and its tick at
        // 505 315 sets Engine.quit.
        Run("key Escape 1");
        Assert.True(Drawn("Exit_title"));
        Run("tap 756 315", "frames 1");
        Assert.True(Drawn("play_off"));
        Run("key Escape 1", "tap 505 315");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void PauseStopsTimeResumeGoesOnAndRestartReloads()
    {
        Menu();
        Play();
        // Pause sets timeScale to 0, and Resume sets it back to 1.
        Run("tap 1235 688", "frames 1");
        Assert.True(Drawn("Pause_title"));
        Assert.Equal(0, Time.timeScale);
        Run("tap 398 315", "frames 1");
        Assert.False(Drawn("Pause_title"));
        Assert.Equal(1, Time.timeScale);
        // Restart right after firing reloads level 1, and 40 frames on every soldier is still
        // tagged target.
        Run("key B 1", "tap 1235 688", "tap 648 315", "frames 40");
        Assert.Equal(1, Application.loadedLevel);
        Assert.All(Soldiers, s => Assert.Equal("target", s.tag));
    }

    [Fact]
    public void NoHealthLeftFailsTheMissionAndStopsTime()
    {
        Menu();
        Play();
        // Waits in 50-frame steps, at most 100 of them, for the soldiers' fire to use up all
        // health.
        for (int i = 0; i < 100 && Weapons.HealthValue > 0; i++) Run("frames 50");
        Run("frames 1");
        Assert.True(Drawn("Failed_title"));
        Assert.Equal(0, Time.timeScale);
        // The default of 1 accepts Level either absent or 1, so a failure must not raise it.
        Assert.Equal(1, PlayerPrefs.GetInt("Level", 1));
        // The dialog's button returns to the menu and restores timeScale to 1.
        Run("tap 756 315");
        Assert.Equal(8, Application.loadedLevel);
        Assert.Equal(1, Time.timeScale);
    }
}
