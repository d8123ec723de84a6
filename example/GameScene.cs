// The engine's part for the gameplay scene (the scene file is not written): the objects, prefabs
// and inspector values that the scripts of src/ expect, built as the engine would load them.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static class GameScene
{
    /// <summary>
    /// Program.cs registers Build under this index in Engine.Scenes and then loads that index, so
    /// the two must agree for the scene to be built.
    /// </summary>
    public const int Index = 5;

    /// <summary>
    /// Engine.Load runs this with its building flag set, so no OnEnable fires until every object
    /// and reference below is in place; the level scripts are wired last because they read the
    /// player, spawns and enemy prefabs made earlier.
    /// </summary>
    public static void Build()
    {
        GameObject hud = new GameObject("HudPanel");
        Image healthBar = Make("HealthBar", hud.transform).AddComponent<Image>();
        // The crosshair, head-shot text and blood image start hidden; only the health bar and the
        // gun picker button are shown at first.
        Image crossHair = Make("CrossHair", hud.transform, false).AddComponent<Image>();
        crossHair.gameObject.AddComponent<Animation>();
        Text headShot = Make("HeadShotText", hud.transform, false).AddComponent<Text>();
        GameObject blood = Make("BloodImage", hud.transform, false);
        // InvisibleMySelf is handed the Image on its own object as its blood field.
        blood.AddComponent<InvisibleMySelf>().blood = blood.AddComponent<Image>();
        GameObject gunPickerBtn = Make("GunPickerBtn", hud.transform);

        GameObject player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<SphereCollider>();
        player.AddComponent<Animation>();
        player.AddComponent<PlayerHealth>().healthBar = healthBar;
        player.AddComponent<GunHanddle>();
        player.AddComponent<FPSController>();
        // The MainCamera tag makes this the Camera.main that GunHanddle.Shoot fires from and
        // AimAtNearestEnemy turns.
        GameObject fpsMain = Make("FPSMain", player.transform);
        fpsMain.tag = "MainCamera";
        fpsMain.AddComponent<Camera>();
        ColliderDetection detection = fpsMain.AddComponent<ColliderDetection>();
        detection.whiteCrossHair = crossHair;
        // ColliderDetection here and ScoreScript below start disabled; LevelHandler.GunPicker
        // enables both, shows the gun view and hides the picker button.
        detection.enabled = false;
        fpsMain.AddComponent<CameraShakee>().enabled = false;
        // While GunView is inactive, Shoot's activeInHierarchy check stops every shot, even for a
        // gun that is available and active itself.
        GameObject gunView = Make("GunView", fpsMain.transform, false);

        GameObject levelHandler = new GameObject("LevelHandler");
        LevelHandler hub = levelHandler.AddComponent<LevelHandler>();
        hub.player = player;
        hub.HudPanel = hud;
        hub.gunView = gunView;
        hub.fpsMain = fpsMain;
        hub.bloodImage = blood;
        hub.gunPickerBtn = gunPickerBtn;
        hub.HeadShotText = headShot;
        levelHandler.AddComponent<ScoreScript>().enabled = false;
        SoundPlayerScript sound = levelHandler.AddComponent<SoundPlayerScript>();
        sound.listnerr = Make("Listener", levelHandler.transform);
        sound.listnerr.AddComponent<AudioSource>();
        sound.buttonSound = new AudioClip("button");
        sound.enemyDeathSounds = new[] { new AudioClip("enemy_death1"), new AudioClip("enemy_death2") };
        sound.explosionSound = new AudioClip("explosion");
        sound.mediKitSound = new AudioClip("medikit");
        sound.bloodSplater = new AudioClip("blood_splatter");
        sound.playerHitsound = new AudioClip("player_hit");
        sound.DeathSoundPlayer = new AudioClip("player_death");
        sound.enemyFire = new AudioClip("enemy_fire");
        sound.bulletHitMetal = new[] { new AudioClip("hit_metal"), new AudioClip("hit_body") };
        // Index 0 is the pistol (0.5 s between shots, 25 damage) and index 1 the MP5 (0.4 s, 20
        // damage). Both start inactive with availabel false, so ShownGunIndex gives -1 until a gun
        // is marked available and shown.
        levelHandler.AddComponent<gunPurchases>().snipers = new[] { MakeGun("Pistol", gunView, 0.5f, 25), MakeGun("MP5_Anim", gunView, 0.4f, 20) };
        levelHandler.AddComponent<TouchListner3dObject>();
        GameObject pistol = Make("PickingPistol", null);
        pistol.transform.position = new Vector3(1f, -1f, 1f);
        pistol.AddComponent<SphereCollider>();

        // Registering the prefab under med_kit makes Resources.Load("med_kit") return this tagged
        // kit with its collider and hit handler, not a blank placeholder. As a prefab it stays out
        // of the scene until instantiated.
        GameObject medKit = Engine.ResourcePrefabs["med_kit"] = Engine.Prefab("med_kit");
        medKit.tag = "MediKit";
        medKit.AddComponent<SphereCollider>();
        medKit.AddComponent<HitBody_MediKit>();

        // Both kinds are prefabs. The array alternates them, so index 0 is the plain zombie and
        // index 1 the Mecanim one, as the field table below relies on.
        GameObject zombie = MakeZombie(), mecanimZombie = MakeMecanimZombie();
        GameObject[] enemies = { zombie, mecanimZombie, zombie, mecanimZombie, zombie };
        GameObject start = Make("StartLocation", null);
        start.transform.position = new Vector3(0f, 0f, -2f);
        GameObject slanderPos = Make("SlanderPos", null);
        slanderPos.transform.position = new Vector3(0f, 0f, 20f);
        GameObject mp5 = Make("MP5", null, false);
        mp5.transform.position = new Vector3(12f, -1f, 0f);
        mp5.AddComponent<SphereCollider>();
        // Ten spawns ring the origin: spawn i is turned 36·i degrees about Y and lies 14 + i units
        // out. Spawn0 is at (0, 0, 14), and Spawn5, turned 180 degrees, is at about (0, 0, -19).
        GameObject[] spawns = Enumerable.Range(0, 10).Select(i => Make("Spawn" + i, null)).ToArray();
        for (int i = 0; i < spawns.Length; i++)
            spawns[i].transform.position = Quaternion.Euler(0f, 36f * i, 0f) * new Vector3(0f, 0f, 14f + i);

        ScriptEnabler enabler = levelHandler.AddComponent<ScriptEnabler>();
        // The names lvl1 to lvl30 are listed whether or not a class exists for each.
        enabler.classesName = Enumerable.Range(1, 30).Select(i => "lvl" + i).ToArray();
        foreach (string level in enabler.classesName)
        {
            // A name with no class in LevelHandler's assembly is skipped, so only existing level
            // scripts are added and wired.
            System.Type type = typeof(LevelHandler).Assembly.GetType(level);
            if (type == null) continue;
            MonoBehaviour script = (MonoBehaviour)levelHandler.AddComponent(type);
            script.enabled = false;
            // GetFields without flags returns public fields only. Each field whose name matches a
            // case below is filled; every other field keeps its own value.
            foreach (FieldInfo f in type.GetFields())
            {
                // A myEnemy array receives all five enemies, while a single myEnemy receives the
                // plain zombie. Each slander field and each indicator-style field gets a new
                // object of its own: a fresh prefab, or an inactive root object named after the
                // field.
                object value = f.Name switch
                {
                    "myPlayer" => player,
                    "newLocation" => start,
                    "allPositions" => spawns,
                    "myEnemy" => f.FieldType.IsArray ? enemies : enemies[0],
                    "myEnemy2" or "myEnemy22" => enemies[1],
                    "myEnemy3" => enemies[0],
                    "slander" => Engine.Prefab("Slander"),
                    "slanderPos" or "salnderPos" or "slanderPosition" => slanderPos,
                    "mp5Gun" => mp5,
                    "indicator" or "indicator14" or "alertArrow" or "alertDialogCylinder" or "alertDialogMp5Gun" => Make(f.Name, null, false),
                    _ => null
                };
                // A null from the default case leaves the field untouched.
                if (value != null) f.SetValue(script, value);
            }
        }
    }

    /// <summary>The player's hand: turns the main camera toward the nearest enemy.</summary>
    public static void AimAtNearestEnemy()
    {
        Transform cam = Camera.main.transform;
        // Enemies are ordered by distance from the camera. With no Enemy-tagged object,
        // FirstOrDefault gives null and the camera keeps its rotation.
        GameObject nearest = GameObject.FindGameObjectsWithTag("Enemy")
            .OrderBy(e => Vector3.Distance(e.transform.position, cam.position)).FirstOrDefault();
        if (nearest != null) cam.LookAt(nearest.transform.position);
    }

    /// <summary>
    /// SetParent with false keeps the new object's local transform, and a null parent leaves it at
    /// the root. Objects are active unless told otherwise.
    /// </summary>
    static GameObject Make(string name, Transform parent, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent, false);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// The bullet is a prefab named after the gun, so "Pistol" yields "PistolBullet" with Damage
    /// 25. Gun.bullet points at that prefab's AS_Bullet, which Shoot instantiates for each shot.
    /// </summary>
    static Gun MakeGun(string name, GameObject gunView, float fireRate, int damage)
    {
        GameObject bullet = Engine.Prefab(name + "Bullet");
        Gun gun = Make(name, gunView.transform, false).AddComponent<Gun>();
        gun.bullet = bullet.AddComponent<AS_Bullet>();
        gun.bullet.Damage = damage;
        gun.fireRate = fireRate;
        return gun;
    }

    // The parts that the two kinds of zombie share: body, agent, health and hit handling.
    static GameObject MakeEnemy(string name)
    {
        GameObject enemy = Engine.Prefab(name);
        enemy.tag = "Enemy";
        enemy.AddComponent<SphereCollider>();
        // Speed 1 is set on the shared agent, so both zombie kinds move at the same pace.
        enemy.AddComponent<NavMeshAgent>().speed = 1f;
        enemy.AddComponent<Animation>();
        status_withOutMecanim status = enemy.AddComponent<status_withOutMecanim>();
        status.deathAnimationName = new[] { "death" };
        status.getHitAnimationName = new[] { "hit" };
        status.Health = 400;
        status.destroyTime = 2f;
        status._deathBlood = Engine.Prefab("DeathBlood");
        enemy.AddComponent<hitBodyWithoutMecanim>().Sounds = new[] { new AudioClip("bullet_hit") };
        return enemy;
    }

    static GameObject MakeZombie()
    {
        GameObject zombie = MakeEnemy("Zombie");
        ZombieAIWithoutMecanimController ai = zombie.AddComponent<ZombieAIWithoutMecanimController>();
        ai.walkAnimationName = "walk";
        ai.runAnimationName = "run";
        ai.attackAnimationName = "attack";
        ai.miniMumattackDistance = 2f;
        ai.enabled = false;
        zombie.AddComponent<PlayerCheckerr>().alerAnimationName = "alert";
        return zombie;
    }

    static GameObject MakeMecanimZombie()
    {
        GameObject zombie = MakeEnemy("MecanimZombie");
        // Beyond the shared parts, this kind adds an Animator and ZombieAI on top of the Animation
        // and status parts from MakeEnemy.
        zombie.AddComponent<Animator>();
        zombie.AddComponent<ZombieAI>();
        return zombie;
    }
}
