/*
 * Plays each feature from a scene load through Run commands (frames, tap, hold, key), then reads
 * the results from active objects by name, GUI.Drawn, PlayerPrefs, Application.loadedLevel and the
 * Log. Most tests start with Menu and then Play, which must run in that order because Play taps
 * buttons that only exist once the menu's scene 8 has settled. Tests that need a bought craft
 * first win a mission for its 500 dollars or run ChooseTiger. Counts of "(Clone)" names track
 * projectiles being spawned and removed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test for each thing the game offers, from its start, on input a user gives.</summary>
public class FeatureTests : GameTest
{
    [Fact]
    public void IntroFliesToPos3FiresRightThenLeftShowsTheTitleAndLoadsTheMenu()
    {
        Engine.Load(0);
        // Steps one frame at a time, at most 200, until the right rocket appears, so the 55, 280
        // and 30 frame waits below count from that moment rather than from load.
        for (int i = 0; i < 200 && Count("RocketPrefabR") == 0; i++) Run("frames 1");
        Assert.True(Vector3.Distance(Find("Helicopter").position, Find("Pos3").position) < 20);
        // A rotor more than one degree off the body's rotation shows the rotor has turned during
        // the flight.
        Assert.True(Quaternion.Angle(Find("MainRotor").rotation, Find("Helicopter").rotation) > 1);
        Assert.Equal(0, Count("RocketPrefabL"));
        Run("frames 55");
        Assert.Equal(1, Count("RocketPrefabL"));
        Assert.Equal(0, Count("RocketPrefabR"));
        Assert.Equal(1, Count("Explosion(Clone)"));
        Assert.Contains(GUI.Drawn, item => item.Kind == "label");
        // After 280 more frames the intro is still loaded, and within the next 30 it gives way to
        // scene 8, the one Menu loads.
        Run("frames 280");
        Assert.Equal(0, Application.loadedLevel);
        Run("frames 30");
        Assert.Equal(8, Application.loadedLevel);
    }

    [Fact]
    public void MainMenuSetsDefaultsSharesOpensTheStorePageTogglesSoundAndPlays()
    {
        Menu();
        // A default of -1 tells a missing key from a stored 0, so the menu must write all five
        // craft keys, with only the Gunship owned.
        Assert.Equal(new[] { 1, 0, 0, 0, 0 }, new[] { "Gunship", "BlackHawk", "Mi24", "Tiger", "F16" }.Select(k => PlayerPrefs.GetInt(k, -1)));
        Assert.True(Drawn("Total Dollers $0"));
        // One share adds 10 coins; the frame after the tap is run so the label is drawn again with
        // the new total.
        Run("tap 76 115", "frames 1");
        Assert.True(Drawn("Total Coins: 10"));
        Assert.Contains(Log, line => line.StartsWith("Share "));
        Run("tap 1203 115");
        Assert.Contains(Log, line => line.StartsWith("OpenURL "));
        // The same button toggles AudioListener.pause, so a second tap returns it to false.
        Run("tap 90 670");
        Assert.True(AudioListener.pause);
        Run("tap 90 670");
        Assert.False(AudioListener.pause);
        Run("tap 1030 75");
        Assert.Equal(9, Application.loadedLevel);
    }

    [Fact]
    public void StoreShowsEachCraftAndSellsTheBlackHawkForAMissionsDollars()
    {
        Menu();
        Play();
        WinMission();
        // Opens the store and steps once to the next craft, whose name, price, bomb icon and lock
        // must be drawn.
        Run("tap 275 75", "tap 1152 360", "frames 1");
        Assert.True(Drawn("Black Hawk") && Drawn("$500") && Drawn("DropBombs_icon") && Drawn("Locklarge"));
        // One won mission pays 500 dollars, exactly the $500 shown, so buying leaves TotalDoller
        // at 0.
        Run("tap 627 375");
        Assert.Equal(1, PlayerPrefs.GetInt("BlackHawk"));
        Assert.Equal(0, PlayerPrefs.GetInt("TotalDoller"));
        // Back in the menu, one step of the craft choice picks the bought Black Hawk; a later
        // store visit and return resets the choice to Gunship.
        Run("tap 198 640", "tap 1152 360");
        Assert.Equal("BlackHawk", AppLevelData.PlayerHelicopter);
        Run("tap 275 75", "tap 198 640");
        Assert.Equal("Gunship", AppLevelData.PlayerHelicopter);
    }

    [Fact]
    public void MissionSelectOpensTheFirstLevelAndLocksTheRest()
    {
        Menu();
        Run("tap 1030 75");
        // Seven locks mean only the first of eight mission buttons is open on a fresh PlayerPrefs
        // file.
        Assert.Equal(7, GUI.Drawn.Count(item => item.Texture == "lock"));
        Run("tap 198 640");
        Assert.Equal(8, Application.loadedLevel);
        Run("tap 1030 75", "tap 200 381");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void SecondMissionSelectLabelsTheMissionsAndOpensTheFirst()
    {
        Engine.Load(10);
        Run("frames 1");
        Assert.True(Drawn("Mission - 1") && Drawn("Mission - 8"));
        Run("tap 237 429");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void FlightMovesWithTheTouchZonesTheSlidersAndTheVerticalAxis()
    {
        Menu();
        Play();
        Transform player = Find("Player");
        float z = player.position.z;
        // Each 20-frame hold must move the player more than 4 units along z, the upper zone
        // forward and the lower one back.
        Run("hold 140 223 20");
        Assert.True(player.position.z > z + 4);
        z = player.position.z;
        Run("hold 144 101 20");
        Assert.True(player.position.z < z - 4);
        z = player.position.z;
        Run("key UpArrow 20");
        Assert.True(player.position.z > z + 4);
        Quaternion turned = player.rotation;
        // These taps act over the following 20 frames: one turns the craft by more than a degree,
        // the other moves it back along z.
        Run("tap 200 30", "frames 20");
        Assert.True(Quaternion.Angle(turned, player.rotation) > 1);
        z = player.position.z;
        Run("tap 1200 200", "frames 20");
        Assert.True(player.position.z < z - 1);
    }

    [Fact]
    public void GunFiresTwoBulletsWithAOneFrameFlashAndItsSoundThatFlyAlongTheAimAndGo()
    {
        Menu();
        Play();
        GameObject gun = GameObject.Find("gun_Emitter_Right");
        // One frame of V fires a pair of bullets; the muzzle flash is on in that frame and off
        // after the next.
        Run("key V 1");
        Assert.Equal(2, Count("Bullet(Clone)"));
        Assert.True(gun.particleEmitter.emit && gun.audio.isPlaying);
        Run("frames 1");
        Assert.False(gun.particleEmitter.emit);
        Vector3 flown = Find("Bullet(Clone)").position - gun.transform.position;
        // The bullet's offset from the gun must point along the aim's forward to within a cosine
        // of 0.9999, about 0.8 degrees.
        Assert.True(flown.magnitude > 1 && Vector3.Dot(flown.normalized, Weapons.raycastTransform.forward) > 0.9999f);
        // Five frames later the on-screen fire button adds a second pair, and all four are gone
        // within 50 frames.
        Run("frames 5", "tap 1165 58");
        Assert.Equal(4, Count("Bullet(Clone)"));
        Run("frames 50");
        Assert.Equal(0, Count("Bullet(Clone)"));
        // Pitching the aim up 20 degrees keeps a pair in flight past 295 frames but not past 305.
        Weapons.raycastTransform.rotation = Quaternion.Euler(-20, 0, 0);
        Run("key V 1", "frames 295");
        Assert.Equal(2, Count("Bullet(Clone)"));
        Run("frames 10");
        Assert.Equal(0, Count("Bullet(Clone)"));
    }

    [Fact]
    public void RocketsKillTheSoldiersAroundTheCrosshair()
    {
        Menu();
        Play();
        Run("key B 1");
        Assert.Equal(2, Count("RocketPrefab(Clone)"));
        Run("frames 40");
        Assert.Equal(0, Count("RocketPrefab(Clone)"));
        // Killed soldiers are retagged from target to Finish, so all of them being Finish means
        // the volley killed every one.
        Assert.All(Soldiers, s => Assert.Equal("Finish", s.tag));
    }

    [Fact]
    public void GuidedMissilesLeaveAlternateTubesAndHitTheLockedTarget()
    {
        ChooseTiger();
        Play();
        Run("key F 1");
        // The first guided missile starts exactly at the right tube; the second, from the
        // on-screen button, starts at the left one.
        Assert.Equal(Find("RightMissileTube").position, Find("GuideMissilePrefab(Clone)").position);
        Run("tap 1130 284");
        Assert.Equal(2, Count("GuideMissilePrefab(Clone)"));
        Assert.Contains(Engine.Active(), g => g.name == "GuideMissilePrefab(Clone)" && g.transform.position.Equals(Find("LeftMissileTube").position));
        Run("frames 150");
        Assert.Equal(0, Count("GuideMissilePrefab(Clone)"));
        Vector3[] blasts = Engine.Active().Where(g => g.name == "Explosion(Clone)").Select(g => g.transform.position).ToArray();
        // At least one blast must sit exactly on a killed soldier, and the dollars must equal 100
        // per kill, e.g. 3 kills give 300.
        Assert.Contains(blasts, b => Soldiers.Any(s => s.transform.position.Equals(b) && s.tag == "Finish"));
        Assert.Equal(Soldiers.Count(s => s.tag == "Finish") * 100, AppLevelData.doller);
    }

    [Fact]
    public void AlliedStrikeSendsOneJetThatIsRemovedAtF16Pos1()
    {
        ChooseTiger();
        Play();
        Run("tap 1130 182");
        // One tap sends a single jet, gone within 100 frames, that writes Attack to the log.
        Assert.Equal(1, Count("AlliedJet(Clone)"));
        Run("frames 100");
        Assert.Equal(0, Count("AlliedJet(Clone)"));
        Assert.Contains("Attack", Log);
    }

    [Fact]
    public void LockMarkerFollowsTheTargetNearestTheCrosshairForTheBlackHawk()
    {
        Menu();
        Play();
        WinMission();
        // Buys and selects the Black Hawk as in the store test, then starts a mission with it.
        Run("tap 275 75", "tap 1152 360", "tap 627 375", "tap 198 640", "tap 1152 360");
        Play();
        Assert.True(Drawn("TargetLockedPoint") && Drawn("TargetPoint") && Drawn("Targets (0-5)") && Drawn("Doller $0"));
        Camera camera = GameObject.Find("main_Camera").camera;
        Vector2 crosshair = camera.WorldToScreenPoint(Weapons.CrossHairTargetPos);
        // The expected target is the soldier whose screen point lies nearest the crosshair's
        // screen point.
        GameObject nearest = Soldiers.OrderBy(s => Vector2.Distance(camera.WorldToScreenPoint(s.transform.position), crosshair)).First();
        Assert.Same(nearest.transform, Helicopter_Weapon_Script.target);
        // Destroying the locked soldier must move the lock to another within three frames, count
        // one kill, and log no exception.
        Object.Destroy(nearest);
        Run("frames 3");
        Assert.True(Helicopter_Weapon_Script.target && Drawn("Targets (1-5)"));
        Assert.DoesNotContain(Log, line => line.StartsWith("Exception"));
        // Backing away for 280 frames hides the lock marker; 100 frames forward brings it back.
        Run("hold 144 101 280");
        Assert.False(Drawn("TargetLockedPoint"));
        Run("hold 140 223 100");
        Assert.True(Drawn("TargetLockedPoint"));
    }

    [Theory]
    [InlineData("MissilePrefab", 90)]
    [InlineData("GuideMissilePrefab", 95)]
    [InlineData("RocketPrefab", 95)]
    [InlineData("Rifle_Bullet", 97)]
    [InlineData("Stone", 100)]
    public void HitsTakeHealthByTheNameOfWhatHits(string prefab, float health)
    {
        Menu();
        Play();
        // Each prefab is sent at the player from 10 units ahead at 100 units per second with
        // gravity off, and the health left must match its name, e.g. MissilePrefab leaves 90 and
        // ceil(90/10) = 9 dots, while Stone leaves 100 and 10 dots.
        GameObject shot = Engine.Prefab(prefab);
        shot.AddComponent<Collider>();
        Rigidbody body = shot.AddComponent<Rigidbody>();
        body.useGravity = false;
        body.velocity = new Vector3(0, 0, -100);
        Object.Instantiate(shot, Find("Player").position + new Vector3(0, 0, 10), Quaternion.identity);
        Run("frames 5");
        Assert.Equal(health, Weapons.HealthValue);
        Assert.Equal((int)System.Math.Ceiling(health / 10), GUI.Drawn.Count(item => item.Texture == "HealthDot"));
    }

    [Fact]
    public void SoldiersFireAtThePlayerAndWhenKilledPayAndLeaveTheTargetList()
    {
        Menu();
        Play();
        Run("frames 90");
        // Within 90 frames soldiers have fired both rifle bullets and missiles, and within 60 more
        // the player has lost health.
        Assert.True(Count("Rifle_Bullet(Clone)") > 0 && Count("MissilePrefab(Clone)") > 0);
        Run("frames 60");
        Assert.True(Weapons.HealthValue < 100);
        // A volley killing all five pays 100 each, 500, and empties TargetObjects; 150 frames
        // later no rifle bullet is left.
        Run("key B 1", "frames 40");
        Assert.Equal(500, AppLevelData.doller);
        Assert.Equal(0, Weapons.TargetObjects.length);
        Assert.True(Drawn("Targets (5-5)"));
        Run("frames 150");
        Assert.Equal(0, Count("Rifle_Bullet(Clone)"));
    }

    [Fact]
    public void MissionCompletePaysAtTapToFinishAndOpensTheNextLevel()
    {
        Menu();
        Play();
        Run("key B 1", "frames 40");
        // Level rises to 2 as soon as the complete screen shows, but the 500 dollars reach
        // TotalDoller only after the tap to finish.
        Assert.True(Drawn("MissionComplete"));
        Assert.Equal(2, PlayerPrefs.GetInt("Level"));
        Run("tap 640 653", "frames 1");
        Assert.Equal(500, PlayerPrefs.GetInt("TotalDoller"));
        Assert.True(Drawn("Accomplished_title"));
        Run("tap 756 315");
        Assert.Equal(8, Application.loadedLevel);
    }

    [Fact]
    public void OnlyTheChosenCraftStaysInTheMission()
    {
        ChooseTiger();
        Play();
        // Of the five craft objects only the chosen one stays active in the mission.
        Assert.Equal(new[] { "Tiger" }, Engine.Active().Select(g => g.name).Intersect(new[] { "Gunship", "BlackHawk", "Mi24", "Tiger", "F16" }));
    }

    [Fact]
    public void CameraFollowsThePlayerAndShakesOnAMissileHit()
    {
        ChooseTiger();
        Play();
        Transform camera = Find("main_Camera");
        Vector3 still = camera.position;
        Run("key F 1");
        // Waits up to 200 frames for the missile's blast, by which time the camera must have left
        // its start.
        for (int i = 0; i < 200 && Count("Explosion(Clone)") == 0; i++) Run("frames 1");
        Assert.NotEqual(still, camera.position);
        Run("hold 140 223 50");
        // After 50 frames forward the camera has followed more than 5 units yet stays behind the
        // player on z.
        Assert.True(camera.position.z > still.z + 5 && camera.position.z < Find("Player").position.z);
    }
}
