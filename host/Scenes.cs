// The game's scenes, set up in code as the engine's scene loader would from its scene files: the
// objects and inspector references each script looks up or is handed, and no more. Art is blank.
using System.Linq;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// The names match the keys of AppLevelData.HelicoptersRank, in the same order. They name the
    /// store children under the player in Level and the craft objects of MainMenu.
    /// </summary>
    static readonly string[] Craft = { "Gunship", "BlackHawk", "Mi24", "Tiger", "F16" };

    /// <summary>Build order: 0 Intro, 1..7 Level1..Level7, 8 MainMenu, 9 SelectionMenu, 10 SelectionMenu1.</summary>
    public static void Register()
    {
        // Engine.Scenes is a static list, so a second call adds nothing. Without this check it
        // would append a second set and shift every build index after Intro.
        if (Engine.Scenes.Count > 0) return;
        Engine.Scenes.Add(("Intro", Intro));
        // All seven level scenes share one builder, so indices 1 to 7 build the same layout and
        // differ only in Application.loadedLevel.
        for (int i = 1; i <= 7; i++) Engine.Scenes.Add(("Level" + i, Level));
        Engine.Scenes.Add(("MainMenu", MainMenu));
        Engine.Scenes.Add(("SelectionMenu", () => SelectionMenu<SelectionMenuScript>()));
        Engine.Scenes.Add(("SelectionMenu1", () => SelectionMenu<SelectionMenuScript1>()));
    }

    static GameObject Make(string name, float x, float y, float z, Transform parent = null)
    {
        GameObject g = new GameObject(name);
        // The offset is added along world axes from the parent's position, and the parent's
        // rotation is ignored. The parent setter then keeps that world position. For example,
        // main_Rotor at (0, 3, 0) under the player at (0, 40, 0) lands at (0, 43, 0).
        g.transform.position = (parent ? parent.position : Vector3.zero) + new Vector3(x, y, z);
        g.transform.parent = parent;
        return g;
    }

    static T Body<T>(GameObject g, float radius, bool gravity, float mass = 1) where T : MonoBehaviour, new()
    {
        g.AddComponent<Collider>().radius = radius;
        Rigidbody body = g.AddComponent<Rigidbody>();
        body.useGravity = gravity;
        body.mass = mass;
        return g.AddComponent<T>();
    }

    static AudioSource Audio(GameObject g) { return g.AddComponent<AudioSource>(); }

    static void Intro()
    {
        GameObject vehicle = Make("mrap_cougar4x4_veh", 0, 2, 260);
        vehicle.AddComponent<Collider>().radius = 4;
        HelicopterAnim anim = Make("Helicopter", -150, 60, -400).AddComponent<HelicopterAnim>();
        Transform craft = anim.transform;
        anim.Pos1 = Make("Pos1", -150, 60, -100);
        anim.Pos2 = Make("Pos2", 150, 60, 0);
        anim.Pos3 = Make("Pos3", 0, 40, 100);
        anim.Pos4 = Make("Pos4", 0, 80, 700);
        anim.MainRotor = Make("MainRotor", 0, 3, 0, craft).transform;
        anim.TailRotor = Make("TailRotor", 0, 1, -8, craft).transform;
        anim.RightWeapon = Make("RightWeapon", 3, -1, 0, craft).transform;
        anim.LeftWeapon = Make("LeftWeapon", -3, -1, 0, craft).transform;
        GameObject explosion = Engine.Prefab("Explosion");
        // The two rockets wait hidden, aimed from Pos3 at the vehicle.
        GameObject[] rockets = { Make("RocketPrefabR", 0, 0, 0), Make("RocketPrefabL", 0, 0, 0) };
        foreach (GameObject rocket in rockets)
        {
            Body<MissileHit>(rocket, 0.5f, false).explosion_Prefab = explosion;
            // The direction is the vehicle's (0, 2, 260) minus Pos3's (0, 40, 100), which is (0,
            // -38, 160), slightly downward.
            rocket.transform.rotation = Quaternion.LookRotation(vehicle.transform.position - anim.Pos3.transform.position);
            // Engine.Active skips inactive objects, so MissileHit gets no Start or updates until
            // something activates the rocket.
            rocket.SetActive(false);
        }
        anim.RocketPrefabR = rockets[0];
        anim.RocketPrefabL = rockets[1];
    }

    static void Level()
    {
        // A sphere of radius 100000 centred 100000 below the origin has its top at y 0, the
        // near-flat floor of every level.
        GameObject ground = Make("Terrain", 0, -100000, 0);
        ground.tag = "Terrain";
        ground.AddComponent<Collider>().radius = 100000;
        // A hill on the way to the soldiers, under the aim ray and the shots at the start: flying over
        // it lifts the craft, and from far enough back it hides the soldiers from the camera.
        GameObject hill = Make("Hill", 0, 1, 35);
        // The hill's top is at y 21. From the player's start height of 40, the downward ray in
        // Helicopter_Script measures about 18 here, which is within its 30, so the craft lifts.
        // Over the floor the ray measures about 39, so there is no lift.
        hill.tag = "Terrain";
        hill.AddComponent<Collider>().radius = 20;
        Make("F16Pos1", 0, 60, 450);
        Make("F16Pos2", 0, 60, -450);
        GameObject explosion = Engine.Prefab("Explosion");

        // Bullet_Script and SoldiersScript find the player by this tag, taking the first active
        // object that has it, so no other object may carry it.
        GameObject player = Make("Player", 0, 40, 0);
        player.tag = "Player";
        player.AddComponent<Collider>().radius = 3;
        Transform p = player.transform;
        Helicopter_Script flight = player.AddComponent<Helicopter_Script>();
        Helicopter_Weapon_Script weapons = player.AddComponent<Helicopter_Weapon_Script>();
        flight.main_Rotor_GameObject = Make("main_Rotor", 0, 3, 0, p);
        flight.tail_Rotor_GameObject = Make("tail_Rotor", 0, 1, -8, p);
        foreach (string name in Craft) Make(name, 0, 0, 0, p).AddComponent<F16_Store_Script>();
        weapons.gun_Emitter_Object_Right = Make("gun_Emitter_Right", 1.5f, -1.5f, 3.5f, p);
        weapons.gun_Emitter_Object_Left = Make("gun_Emitter_Left", -1.5f, -1.5f, 3.5f, p);
        foreach (GameObject gun in new[] { weapons.gun_Emitter_Object_Right, weapons.gun_Emitter_Object_Left })
        {
            gun.AddComponent<ParticleEmitter>();
            Audio(gun);
        }
        weapons.RightMissileTube = Make("RightMissileTube", 4, -1, 0, p);
        weapons.LeftMissileTube = Make("LeftMissileTube", -4, -1, 0, p);
        // The rocket pods are staggered, so the two rockets of a volley, which cross, pass each other.
        weapons.RightWeapon = Make("RightWeapon", 4, -1, 2, p).transform;
        weapons.LeftWeapon = Make("LeftWeapon", -4, -1, -2, p).transform;
        foreach (Component part in new Component[] { weapons.RightMissileTube.transform, weapons.LeftMissileTube.transform, weapons.RightWeapon, weapons.LeftWeapon })
            Audio(part.gameObject);
        weapons.raycastTransform = Make("Aim", 0, 0, 0, p).transform;
        // This is set after parenting, so it is the world rotation. Pitched 20 degrees down from y
        // 40, the aim ray meets the floor near z 110 (40 / tan 20°), among the soldiers.
        weapons.raycastTransform.rotation = Quaternion.Euler(20, 0, 0);
        // No parent is passed, so this marker stays at (0, 60, -150) in the world however the
        // player moves.
        weapons.JetFighter_Position = Make("JetFighter_Position", 0, 60, -150).transform;

        GameObject missile = Engine.Prefab("GuideMissilePrefab");
        HomingMissile_Script homing = Body<HomingMissile_Script>(missile, 0.3f, false);
        // The smoke reference is the missile's own ParticleSystem. Engine.Clone repoints such
        // references, so each launched copy uses its own component rather than the prefab's.
        homing.smokePrefab = missile.AddComponent<ParticleSystem>();
        homing.explosion_Prefab = explosion;
        homing.fuseDelay = 0.3f;
        Audio(missile);
        weapons.MissilePrefab = missile;
        weapons.RocketPrefab = Engine.Prefab("RocketPrefab");
        Body<RocketProjectile>(weapons.RocketPrefab, 0.25f, true, 15).explosion_Prefab = explosion;
        weapons.BulletPrefab = Engine.Prefab("Bullet");
        Body<Bullet_Script>(weapons.BulletPrefab, 0.2f, false, 0.5f);
        weapons.AlliedJetFighter_Prefab = Engine.Prefab("AlliedJet");
        Audio(weapons.AlliedJetFighter_Prefab);
        weapons.AlliedJetFighter_Prefab.AddComponent<JetFlyBy>();

        // This is the point SmoothFollow aims for: the player's (0, 40, 0), minus forward times
        // 20, plus up times 15, gives (0, 55, -20). So the camera does not swing at the start.
        GameObject camera = Make("main_Camera", 0, 55, -20);
        camera.transform.rotation = Quaternion.LookRotation(p.position - camera.transform.position);
        camera.AddComponent<Camera>();
        camera.AddComponent<SmoothFollow>().target = p;

        GameObject gui = Make("GamePlayGUI", 0, 0, 0);
        Audio(gui);
        GamePlayGUI play = gui.AddComponent<GamePlayGUI>();
        play.HelicopterScript = flight;
        play.HelicopterWeaponScript = weapons;

        GameObject bullet = Engine.Prefab("Rifle_Bullet");
        Body<Rifle_Bullet_Script>(bullet, 0.2f, false, 0.5f).explosion_Prefab = explosion;
        // The rocket-gun soldiers fire missiles, which the rifle bullet's script aims at the player.
        GameObject rocketGunMissile = Engine.Prefab("MissilePrefab");
        Body<Rifle_Bullet_Script>(rocketGunMissile, 0.3f, false, 0.5f).explosion_Prefab = explosion;
        // Each row is an x and z pair. Even rows become riflemen and odd rows rocket gunners,
        // three and two.
        float[,] troops = { { 0, 110 }, { -5, 113 }, { 5, 107 }, { -4, 105 }, { 4, 115 } };
        for (int i = 0; i < troops.GetLength(0); i++)
        {
            // At y 2 with a collider of radius 2, each soldier's sphere rests on the floor's top
            // at y 0.
            GameObject soldier = Make(i % 2 == 0 ? "Marine_Troop_rifle" : "Marine_Troop_RocketGun", troops[i, 0], 2, troops[i, 1]);
            soldier.tag = "target";
            // Every soldier starts about 112 to 121 from the player, within FireRange 200. So each
            // one fires once its FireDelay of 2 s has passed.
            Body<SoldiersScript>(soldier, 2, true, 80).Rifle_Bullet = i % 2 == 0 ? bullet : rocketGunMissile;
        }
    }

    static void MainMenu()
    {
        GameObject menu = Make("MainMenu", 0, 0, 0);
        Audio(menu);
        ad script = menu.AddComponent<ad>();
        script.ClickSound = new AudioClip { name = "click" };
        // There is one object per craft at (0, 0, 10), in Craft's order, so each index is that
        // craft's HelicoptersRank minus one.
        script.Arr_Helicopters = Craft.Select(name => Make(name, 0, 0, 10)).ToArray();
    }

    static void SelectionMenu<T>() where T : MonoBehaviour, new()
    {
        GUITexture background = Make("Background", 0, 0, 0).AddComponent<GUITexture>();
        T menu = Make("SelectionMenu", 0, 0, 0).AddComponent<T>();
        Texture2D[] levels = Enumerable.Range(1, 8).Select(i => new Texture2D(1, 1) { name = "level" + i }).ToArray();
        Texture2D[] hovers = Enumerable.Range(1, 8).Select(i => new Texture2D(1, 1) { name = "level" + i + "_hover" }).ToArray();
        if (menu is SelectionMenuScript first)
        {
            first.BackgroundGUITex = background;
            first.LevelTexArr = levels;
            first.LevelHoverTexArr = hovers;
        }
        else if (menu is SelectionMenuScript1 second)
        {
            // The second menu gets the background and level textures but no hover textures.
            second.BackgroundGUITex = background;
            second.LevelTexArr = levels;
        }
    }
}
