/*
 * Runs the enemy scripts inside a simulated scene and checks their effects. Each test loads a
 * level or resets the scene through Scene, places or picks enemies, moves time on with Engine.Step
 * or Engine.Run, and checks score, health, tags, animations, sounds and whether objects still
 * exist. The static helpers share the hub's ScoreScript and its lvl3 enemy list, build tagged
 * prefabs from component types, and find a level's enemy by matching its position to a named spawn
 * point. Score.myScore, Scene.Sounds and Scene.Health are read as absolute values, so each test
 * relies on its own Scene.Level or Scene.Reset to leave them at their starting values.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class EnemyTests
{
    /// <summary>
    /// Looked up again on every access, so it follows whichever level the current test has loaded.
    /// </summary>
    static ScoreScript Score => Scene.Hub.GetComponent<ScoreScript>();
    /// <summary>
    /// Indexes lvl3's myEnemy array: kind 0 is used below as the Animation-driven zombie with
    /// ZombieAIWithoutMecanimController, and kind 1 as the Animator-driven one.
    /// </summary>
    static GameObject Prefab(int kind) => Scene.Hub.GetComponent<lvl3>().myEnemy[kind];
    static GameObject Spawn(GameObject prefab, Vector3 position) => Object.Instantiate(prefab, position, Quaternion.identity);

    /// <summary>
    /// Builds an ad-hoc enemy prefab: Engine.Prefab gives the base object, it gets the "Enemy" tag
    /// that the tests later see flipped to "Untagged" on death, and the component types are added
    /// in the order listed.
    /// </summary>
    static GameObject EnemyPrefab(string name, params System.Type[] parts)
    {
        GameObject enemy = Engine.Prefab(name);
        enemy.tag = "Enemy";
        foreach (System.Type part in parts) enemy.AddComponent(part);
        return enemy;
    }

    /// <summary>
    /// Unity's Vector3 == compares within a small tolerance, so this matches the enemy standing on
    /// the named spawn point; First throws if no enemy stands there.
    /// </summary>
    static status_withOutMecanim EnemyAt(string spawn) =>
        Scene.Enemies.First(e => e.transform.position == GameObject.Find(spawn).transform.position).GetComponent<status_withOutMecanim>();

    [Fact]
    public void A_bullet_kills_a_legacy_enemy_for_ten_points_and_an_explosion_likewise()
    {
        Scene.Level(1);
        Scene.Hub.gunView.SetActive(true);
        status_withOutMecanim shot = EnemyAt("Spawn0"), blown = EnemyAt("Spawn1");
        // Twenty health means a single pistol bullet kills it; the fire-button test shows that one
        // bullet takes 20 (400 to 380).
        shot.Health = 20;
        Engine.Step();
        Scene.Find<GunHanddle>("Player").Shoot();
        Engine.Step();
        // The enemy is already dead here, so this explosion must add nothing: the score stays at
        // 10 from the single bullet kill.
        shot.DeadByExplosion();
        Assert.Equal(10, Score.myScore);
        Assert.Equal("Untagged", shot.tag);
        Assert.StartsWith("enemy_death", Scene.Sounds.Last());
        Assert.True(shot.GetComponent<Animation>().IsPlaying("death"));
        Assert.True(Scene.Hub.HeadShotText.gameObject.activeSelf);
        Assert.Equal("+10 Killed", Scene.Hub.HeadShotText.text);
        blown.DeadByExplosion();
        // Whichever of these two calls kills the 400-health enemy, only one may score. The total
        // of 20 (10 per kill) and the two death sounds prove that the second call was ignored.
        blown.ApplyDamage(400, Vector3.zero, 0);
        Assert.Equal(20, Score.myScore);
        Assert.Equal(2, Scene.Sounds.Count(s => s.StartsWith("enemy_death")));
        Assert.Equal("Untagged", blown.tag);
        Assert.NotNull(GameObject.Find("DeathBlood(Clone)"));
        // Dead enemies are destroyed between 1.9 and 2.1 seconds after death. The == null checks
        // rely on Unity's overloaded equality, which reports destroyed objects as null.
        Engine.Run(1.9f);
        Assert.False(shot == null);
        Engine.Run(0.2f);
        Assert.True(shot == null && blown == null);
    }

    [Fact]
    public void A_head_shot_plays_no_hit_and_a_dead_enemy_takes_no_more_hits()
    {
        Scene.Level(1);
        status_withOutMecanim enemy = EnemyAt("Spawn0");
        Animation anim = enemy.GetComponent<Animation>();
        Engine.Step();
        // From 400 health: the 150 head shot leaves 250 and plays no "hit"; the body shot leaves
        // 100 and plays "hit"; the next head shot takes it to -50 and kills it.
        enemy.ApplyDamageWithHeadShot(150, Vector3.zero, 0);
        Assert.False(anim.IsPlaying("hit"));
        enemy.ApplyDamage(150, Vector3.zero, 0);
        Assert.True(anim.IsPlaying("hit"));
        enemy.ApplyDamageWithHeadShot(150, Vector3.zero, 0);
        // These two calls hit a dead enemy, so they must neither score again nor play a second
        // death sound.
        enemy.ApplyDamage(150, Vector3.zero, 0);
        enemy.ApplyDamageWithHeadShot(150, Vector3.zero, 0);
        Assert.Equal(10, Score.myScore);
        Assert.Equal(1, Scene.Sounds.Count(s => s.StartsWith("enemy_death")));
        // Here the body goes between 3.9 and 4.1 seconds after the kill, about twice the window in
        // the first test.
        Engine.Run(3.9f);
        Assert.False(enemy == null);
        Engine.Run(0.2f);
        Assert.True(enemy == null);
    }

    [Fact]
    public void A_med_kit_drops_on_a_five_draw_and_never_once_no_enemy_is_left()
    {
        Scene.Level(3);
        Engine.Step();
        status_withOutMecanim enemy = Scene.Enemies.Single().GetComponent<status_withOutMecanim>();
        // Finds the first seed in 0..99 whose first Random.Range(2, 8) draw (an int from 2 to 7)
        // is 5. The test assumes MedicalKitGenerator makes that same first draw and drops a kit on
        // 5.
        int seed = Enumerable.Range(0, 100).First(s => { Random.InitState(s); return Random.Range(2, 8) == 5; });
        Random.InitState(seed);
        enemy.MedicalKitGenerator();
        Assert.True(Score.isMediKitGenerated);
        Assert.NotNull(GameObject.Find("med_kit(Clone)"));
        Score.isMediKitGenerated = false;
        // With the only enemy untagged, no enemy is left, so none of the 30 seeded draws below may
        // drop a kit, even those that give 5.
        enemy.tag = "Untagged";
        for (int s = 0; s < 30; s++) { Random.InitState(s); enemy.MedicalKitGenerator(); }
        Assert.False(Score.isMediKitGenerated);
    }

    [Fact]
    public void A_bullet_hurts_the_terror_enemy_through_its_status()
    {
        Scene.Level(18);
        GameObject terror = EnemyPrefab("TerrorL2", typeof(SphereCollider), typeof(Animation), typeof(NavMeshAgent), typeof(Status_TerrorL2), typeof(HitBody_TerrorL2));
        // Set on the prefab before Instantiate, so the spawned copy carries the same hit animation
        // name.
        terror.GetComponent<Status_TerrorL2>().getHitAnimationName = new[] { "hit" };
        Status_TerrorL2 status = Spawn(terror, new Vector3(0f, 0f, 5f)).GetComponent<Status_TerrorL2>();
        // Level 18 arms the player, so the crosshair fires at the enemy 5 units ahead. Health at
        // 80 and the "hit" animation show that a bullet reached Status_TerrorL2 through
        // HitBody_TerrorL2.
        Engine.Run(0.1f);
        Assert.Equal(80, status.Health);
        Assert.True(status.GetComponent<Animation>().IsPlaying("hit"));
    }

    [Fact]
    public void Simple_health_loses_a_hundred_a_hit_and_goes_at_zero()
    {
        Scene.Level(18);
        GameObject crate = new GameObject("Crate") { tag = "Enemy" };
        Health health = crate.AddComponent<Health>();
        health._maximumHealth = 300;
        // The first step lets the component start before it is damaged.
        Engine.Step();
        health.Damage();
        health.Damage();
        Engine.Step();
        // Two hits take 300 to 100, and the crate survives.
        Assert.Equal(100, health._maximumHealth);
        Assert.False(crate == null);
        health.Damage();
        // The third hit reaches zero: the tag is cleared at once, but the object only disappears
        // on the next step.
        Assert.Equal("Untagged", crate.tag);
        Engine.Step();
        Assert.True(crate == null);
    }

    [Fact]
    public void A_legacy_zombie_wakes_walks_runs_and_bites_a_tenth_a_second()
    {
        Scene.Level(19);
        // Level 19 opens with no enemies, so this zombie, 12 units behind the origin, is the only
        // attacker.
        GameObject zombie = Spawn(Prefab(0), new Vector3(0f, 0f, -12f));
        Animation anim = zombie.GetComponent<Animation>();
        // Checked at elapsed 1.5 s (awake and walking), 5 s (running) and 8 s (attacking).
        Engine.Run(1.5f);
        Assert.True(zombie.GetComponent<ZombieAIWithoutMecanimController>().enabled);
        Assert.True(anim.IsPlaying("walk"));
        Engine.Run(3.5f);
        Assert.True(anim.IsPlaying("run"));
        Engine.Run(3f);
        Assert.True(anim.IsPlaying("attack"));
        float health = Scene.Health.healthValue;
        while (Scene.Health.healthValue == health) Engine.Step();
        Assert.True(Scene.Hub.bloodImage.activeSelf);
        Engine.Run(1.9f);
        // The first bite plus one more within the next 1.9 seconds give 0.2, a tenth per bite,
        // with bites about a second apart.
        Assert.Equal(health - 0.2f, Scene.Health.healthValue, 3);
    }

    [Fact]
    public void A_far_legacy_zombie_wakes_after_five_seconds()
    {
        Scene.Level(19);
        GameObject zombie = Spawn(Prefab(0), new Vector3(0f, 0f, -40f));
        // Even 40 units away it stays asleep until about 5 seconds, then wakes into "alert".
        Engine.Run(4.9f);
        Assert.False(zombie.GetComponent<ZombieAIWithoutMecanimController>().enabled);
        Engine.Run(0.2f);
        Assert.True(zombie.GetComponent<ZombieAIWithoutMecanimController>().enabled);
        Assert.True(zombie.GetComponent<Animation>().IsPlaying("alert"));
    }

    [Fact]
    public void A_mecanim_zombie_follows_the_camera_and_attacks_in_reach()
    {
        Scene.Level(19);
        GameObject zombie = Spawn(Prefab(1), new Vector3(0f, 0f, -6f));
        // Six units away it does not attack at first; by 6.5 s it is attacking and the player has
        // lost health.
        Engine.Run(0.5f);
        Assert.False(zombie.GetComponent<Animator>().GetBool("isAttack"));
        Engine.Run(6f);
        Assert.True(zombie.GetComponent<Animator>().GetBool("isAttack"));
        Assert.True(Scene.Health.healthValue < 1f);
        Assert.True(Scene.Hub.bloodImage.activeSelf);
    }

    [Fact]
    public void A_toon_zombie_runs_when_near_and_attacks_in_reach()
    {
        Scene.Level(19);
        GameObject toon = EnemyPrefab("ToonZombie", typeof(NavMeshAgent), typeof(Animator), typeof(ToonZombieAI));
        // Speed is set on the prefab so the spawned copy closes the 9-unit gap slowly: running by
        // 1.5 s and attacking by 4.5 s.
        toon.GetComponent<NavMeshAgent>().speed = 1f;
        Animator anim = Spawn(toon, new Vector3(0f, 0f, -9f)).GetComponent<Animator>();
        Engine.Run(1.5f);
        Assert.True(anim.GetBool("isRun"));
        Assert.False(anim.GetBool("isAttack"));
        Engine.Run(3f);
        Assert.True(anim.GetBool("isAttack"));
        Assert.True(Scene.Health.healthValue < 1f);
    }

    static GameObject Missile()
    {
        GameObject missile = Engine.Prefab("Missile");
        // A trigger collider with a Rigidbody lets the moving missile report overlaps with what it
        // hits.
        missile.AddComponent<SphereCollider>().isTrigger = true;
        missile.AddComponent<Rigidbody>();
        missile.AddComponent<missileScript>();
        return missile;
    }

    static GameObject Child(string name, GameObject parent)
    {
        GameObject child = new GameObject(name);
        // With worldPositionStays set to false the child keeps a zero local position and sits on
        // the parent's origin.
        child.transform.SetParent(parent.transform, false);
        return child;
    }

    [Fact]
    public void A_terror_enemy_stops_within_ten_and_fires_while_it_sees_the_player()
    {
        Scene.Level(19);
        GameObject terror = EnemyPrefab("Terror", typeof(SphereCollider), typeof(NavMeshAgent), typeof(Animator), typeof(Enemy_Terror2AI));
        Enemy_Terror2AI ai = terror.GetComponent<Enemy_Terror2AI>();
        ai.firePoint = Child("FirePoint", terror);
        EnemyFire fire = ai.firePoint.AddComponent<EnemyFire>();
        fire.bullet = Missile();
        // Left disabled; the assertions below expect the AI to enable the fire point's EnemyFire
        // once it reaches the player.
        fire.enabled = false;
        ai.firePoint.transform.localPosition = new Vector3(0f, 0.3f, 0f);
        fire.bullet.GetComponent<SphereCollider>().radius = 0.2f;
        // Starting 20 units away it is still moving at 3 s, and by 7.5 s it has stopped within ten
        // units, is firing and has hurt the player.
        GameObject enemy = Spawn(terror, new Vector3(0f, 0f, -20f));
        Engine.Run(3f);
        Assert.False(enemy.GetComponent<NavMeshAgent>().isStopped);
        Engine.Run(4.5f);
        Assert.True(enemy.GetComponent<NavMeshAgent>().isStopped);
        Assert.True(enemy.GetComponent<Animator>().GetBool("isReached"));
        Assert.True(enemy.GetComponentInChildren<EnemyFire>().enabled);
        Assert.True(Scene.Health.healthValue < 1f);
    }

    [Fact]
    public void An_alien_finds_the_player_and_strikes_by_hand_or_fires()
    {
        Scene.Level(19);
        GameObject alien = EnemyPrefab("Alien", typeof(NavMeshAgent), typeof(Animator), typeof(Animation), typeof(TaldaTro_Alien_AI));
        TaldaTro_Alien_AI ai = alien.GetComponent<TaldaTro_Alien_AI>();
        // enemy_type is set on the prefab before each Spawn, so the striker keeps AttackUsingHands
        // while the prefab is changed to AttackUsingFire for the shooter.
        ai.enemy_type = TaldaTro_Alien_AI.EnemyType.AttackUsingHands;
        TaldaTro_Alien_AI striker = Spawn(alien, new Vector3(0f, 0f, -10f)).GetComponent<TaldaTro_Alien_AI>();
        ai.enemy_type = TaldaTro_Alien_AI.EnemyType.AttackUsingFire;
        ai.type = TaldaTro_Alien_AI.AnimationControllerType.anim_animation;
        // The fire point is inactive on the prefab; the shooter is expected to activate its own
        // copy when it starts shooting.
        ai.firePoint = Scene.Inactive("FirePoint");
        ai.firePoint.transform.SetParent(alien.transform, false);
        TaldaTro_Alien_AI shooter = Spawn(alien, new Vector3(5f, 0f, -10f)).GetComponent<TaldaTro_Alien_AI>();
        Engine.Run(3.1f);
        Assert.Same(GameObject.Find("Player"), striker.my_target);
        Assert.True(striker.GetComponent<Animator>().GetBool("isFoundEnemy"));
        Assert.True(shooter.firePoint.activeSelf);
        Assert.True(shooter.GetComponent<Animation>().IsPlaying("Shoot"));
        Engine.Run(2.2f);
        // After 5.3 s the two aliens have hurt the player once, by 0.1 in total, and the hit has
        // turned on the camera shake.
        Assert.Equal(0.9f, Scene.Health.healthValue, 3);
        Assert.True(Scene.Find<CameraShakee>("FPSMain").enabled);
    }

    [Fact]
    public void A_line_handler_fires_hurting_bullets_until_its_enemy_is_untagged()
    {
        Scene.Level(19);
        GameObject gunner = new GameObject("Gunner") { tag = "Enemy" };
        gunner.transform.position = new Vector3(0f, 0f, -10f);
        GameObject muzzle = Child("Muzzle", gunner);
        // The muzzle is inactive while bullet and bulletSpeed are assigned, so lineHandler's Awake
        // waits until reactivation and sees both set.
        muzzle.SetActive(false);
        lineHandler line = muzzle.AddComponent<lineHandler>();
        line.bullet = Missile();
        line.bulletSpeed = 10f;
        muzzle.SetActive(true);
        Engine.Run(2.5f);
        Assert.Contains("enemy_fire", Scene.Sounds);
        Assert.True(Scene.Health.healthValue < 1f);
        gunner.tag = "Untagged";
        // One step lets the untagging take effect before the shots are counted; after that the
        // muzzle turns itself off and fires no more.
        Engine.Step();
        int shots = Scene.Sounds.Count(s => s == "enemy_fire");
        Engine.Run(2f);
        Assert.False(muzzle.activeSelf);
        Assert.Equal(shots, Scene.Sounds.Count(s => s == "enemy_fire"));
    }

    [Fact]
    public void A_wandering_enemy_runs_toward_its_target_on_the_ground()
    {
        Scene.Reset();
        GameObject wanderer = new GameObject("Wanderer");
        wanderer.AddComponent<Animation>();
        Enemy enemy = wanderer.AddComponent<Enemy>();
        enemy.Myself = wanderer.transform;
        // After one second it runs 3 units from the origin, stays at ground height and has moved
        // closer to its target.
        Engine.Run(1f);
        Assert.True(wanderer.GetComponent<Animation>().IsPlaying("Run"));
        Assert.Equal(3f, wanderer.transform.position.magnitude, 2);
        Assert.Equal(0f, wanderer.transform.position.y);
        Assert.True(Vector3.Distance(wanderer.transform.position, enemy.targetPosition) < enemy.targetPosition.magnitude);
    }

    [Fact]
    public void A_path_finder_goes_round_its_five_waypoints()
    {
        Scene.Reset();
        Vector3[] points = new[] { "googleAnalyticss", "p2", "p3", "p4", "p5" }.Select((name, i) =>
        {
            GameObject point = new GameObject(name);
            // Five points on a 10-unit circle at 72 degree steps, e.g. i = 1 gives about (9.51, 0,
            // 3.09). Adjacent points are about 11.76 apart, so one lap is about 58.8 units,
            // roughly 5.9 seconds at speed 10.
            point.transform.position = Quaternion.Euler(0f, 72f * i, 0f) * new Vector3(0f, 0f, 10f);
            return point.transform.position;
        }).ToArray();
        GameObject walker = new GameObject("Walker");
        walker.AddComponent<PathFinder>().moveSpeed = 10f;
        var visits = new System.Collections.Generic.List<int>();
        // Runs 540 steps, nine seconds if each step is a sixtieth of a second, long enough to
        // finish a lap.
        for (int frame = 0; frame < 60 * 9; frame++)
        {
            Engine.Step();
            int near = System.Array.FindIndex(points, p => Vector3.Distance(p, walker.transform.position) < 2f);
            // Records a point whenever the walker is within 2 units of it, skipping repeats of the
            // last one, so the list holds the order of visits.
            if (near >= 0 && (visits.Count == 0 || visits.Last() != near)) visits.Add(near);
        }
        Assert.Equal(new[] { 0, 1, 2, 3, 4, 0 }, visits.Take(6));
    }

    [Fact]
    public void Look_at_player_turns_toward_the_player_and_holds_without_one()
    {
        Scene.Reset();
        GameObject player = new GameObject("Player") { tag = "Player" };
        player.transform.position = new Vector3(5f, 0f, 0f);
        GameObject turret = new GameObject("Turret");
        turret.AddComponent<lookAtPlayer>();
        Engine.Step();
        // With the player at (5, 0, 0) the turret turns to face +x.
        Assert.Equal(Vector3.right, turret.transform.forward);
        Object.Destroy(player);
        Engine.Run(0.1f);
        // Once the player is destroyed the turret keeps its last facing instead of failing.
        Assert.Equal(Vector3.right, turret.transform.forward);
    }

    [Fact]
    public void Enemy_sight_logs_a_player_in_front_only()
    {
        Scene.Reset();
        GameObject player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<SphereCollider>();
        // At (1, 0, 5) the player is ahead of the eye; at (5, 0, -1) it is slightly behind it, so
        // only the first step may log.
        player.transform.position = new Vector3(1f, 0f, 5f);
        new GameObject("Eye").AddComponent<EnemySight>().player = player;
        TextWriter console = System.Console.Out;
        var log = new StringWriter();
        System.Console.SetOut(log);
        Engine.Step();
        player.transform.position = new Vector3(5f, 0f, -1f);
        Engine.Step();
        // The console is restored before the assertion; log then holds all output written during
        // the two steps.
        System.Console.SetOut(console);
        Assert.Single(log.ToString().Split('\n'), line => line.Trim() == "its in front");
    }

    [Fact]
    public void Zombie_generator_adds_zombies_on_the_ground_while_at_most_two_exist()
    {
        Scene.Reset();
        GameObject zombie = EnemyPrefab("Zombie");
        GameObject generator = new GameObject("Generator");
        generator.transform.position = new Vector3(5f, 3f, 5f);
        ZombieGenerator spawner = generator.AddComponent<ZombieGenerator>();
        spawner.zombie = zombie;
        spawner.walkRadius = 4f;
        // Nothing is spawned in the first 1.9 seconds.
        Engine.Run(1.9f);
        Assert.Empty(Scene.Enemies);
        Engine.Run(10f);
        // It spawns while at most two zombies exist, so it stops at three, each on the ground (y
        // 0) within walkRadius 4 of the point below the generator.
        Assert.Equal(3, Scene.Enemies.Length);
        Assert.All(Scene.Enemies, e => Assert.Equal(0f, e.transform.position.y));
        Assert.All(Scene.Enemies, e => Assert.True(Vector3.Distance(e.transform.position, new Vector3(5f, 0f, 5f)) <= 4f));
    }
}
