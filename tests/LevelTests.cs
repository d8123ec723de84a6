/*
 * Checks how the hub's lvlN scripts start each level: which level script runs, whether the player
 * is armed and moved to StartLocation, how many enemies open the level, and when later waves
 * arrive. The optional setup lambda passed to Scene.Level writes PlayerPrefs before the scene
 * loads. Unarmed turns off ColliderDetection so the crosshair's automatic fire does not kill the
 * enemies being counted.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
    [Theory]
    [InlineData(3, true)]
    [InlineData(1, false)]
    public void Script_enabler_starts_the_saved_level_and_arms_the_player_after_level_one(int level, bool armed)
    {
        // The setup runs before the scene loads, so the saved 0.4 sound value should be applied to
        // AudioListener.volume.
        Scene.Level(level, () => PlayerPrefs.SetFloat("SoundValue", 0.4f));
        // The level script is found by its type name, e.g. "lvl3" for level 3; lvl2 stays disabled
        // for both levels checked.
        Assert.True(((MonoBehaviour)Scene.Hub.GetComponent("lvl" + level)).enabled);
        Assert.False(Scene.Hub.GetComponent<lvl2>().enabled);
        Assert.Equal(0.4f, AudioListener.volume);
        // Level 3 arms the player (gun view, ScoreScript and ColliderDetection on); level 1 leaves
        // all three off until the pistol is picked up.
        Assert.Equal(armed, Scene.Hub.gunView.activeSelf);
        Assert.Equal(armed, Scene.Hub.GetComponent<ScoreScript>().enabled);
        Assert.Equal(armed, Scene.Find<ColliderDetection>("FPSMain").enabled);
    }

    [Theory]
    [InlineData(1, 4, false)]
    [InlineData(2, 3, true)]
    [InlineData(3, 1, true)]
    [InlineData(4, 3, true)]
    [InlineData(5, 3, true)]
    [InlineData(6, 5, true)]
    [InlineData(10, 3, true)]
    [InlineData(11, 1, false)]
    [InlineData(12, 2, true)]
    [InlineData(13, 2, true)]
    [InlineData(14, 2, true)]
    [InlineData(15, 0, true)]
    [InlineData(16, 3, true)]
    [InlineData(17, 3, true)]
    [InlineData(18, 0, false)]
    [InlineData(19, 0, false)]
    [InlineData(20, 0, false)]
    [InlineData(21, 1, false)]
    [InlineData(22, 2, true)]
    [InlineData(23, 1, true)]
    [InlineData(24, 1, true)]
    [InlineData(25, 0, true)]
    [InlineData(26, 3, true)]
    [InlineData(27, 3, true)]
    [InlineData(28, 1, true)]
    [InlineData(29, 0, false)]
    [InlineData(30, 0, false)]
    public void Each_level_moves_the_player_to_its_start_and_spawns_its_opening_enemies(int level, int opening, bool moves)
    {
        Scene.Level(level);
        Assert.Equal(opening, Scene.Enemies.Length);
        Assert.Equal(moves, GameObject.Find("Player").transform.position == GameObject.Find("StartLocation").transform.position);
        // No assertion follows, so each level passes this part as long as its first three seconds
        // run without throwing.
        Engine.Run(3f);
    }

    static void Unarmed() => Scene.Find<ColliderDetection>("FPSMain").enabled = false;

    [Fact]
    public void Level_three_keeps_under_two_enemies_and_adds_five_at_most()
    {
        Scene.Level(3);
        Unarmed();
        Engine.Run(5f);
        Assert.Equal(2, Scene.Enemies.Length);
        // Tracks enemies by reference, so each clone counts once even after it has been destroyed.
        var seen = new HashSet<object>(ReferenceEqualityComparer.Instance);
        for (int i = 0; i < 12; i++)
        {
            // Every 1.5 seconds all enemies are killed. Six distinct enemies over twelve rounds
            // means the level added at most five beyond the opening one.
            foreach (GameObject enemy in Scene.Enemies) { seen.Add(enemy); Object.Destroy(enemy); }
            Engine.Run(1.5f);
        }
        Assert.Equal(6, seen.Count);
    }

    [Fact]
    public void Survival_timer_never_waits_under_two_seconds()
    {
        Scene.Level(15);
        lvl15 level = Scene.Hub.GetComponent<lvl15>();
        // Starting at zero with a rate of 20, the timer would drop below 2 after one step; it is
        // held at 2.
        level.gameTimer = 0f;
        level.increasingRateValue = 20f;
        Engine.Step();
        Assert.Equal(2f, level.gameTimer, 3);
    }

    [Fact]
    public void Level_twelve_sends_its_waves_at_six_and_eleven_seconds()
    {
        Scene.Level(12);
        Unarmed();
        // The first wave comes between 5.9 and 6.1 seconds: two more enemies, including the
        // Slander. The second comes by 11.1 seconds and brings the count to six.
        Engine.Run(5.9f);
        Assert.Equal(2, Scene.Enemies.Length);
        Assert.Null(GameObject.Find("Slander(Clone)"));
        Engine.Run(0.2f);
        Assert.Equal(4, Scene.Enemies.Length);
        Assert.NotNull(GameObject.Find("Slander(Clone)"));
        Engine.Run(5f);
        Assert.Equal(6, Scene.Enemies.Length);
    }

    [Fact]
    public void Level_seventeen_tops_up_at_the_farthest_point_and_adds_the_special_enemy_at_the_sixth()
    {
        Scene.Level(17);
        Unarmed();
        Engine.Run(2f);
        // Spawn9 is the farthest point; the top-up within the first two seconds must use it.
        Vector3 farthest = GameObject.Find("Spawn9").transform.position;
        Assert.Equal(4, Scene.Enemies.Length);
        Assert.Contains(Scene.Enemies, e => e.transform.position == farthest);
        Object.Destroy(GameObject.Find("Slander(Clone)"));
        // Four rounds of clearing all enemies bring no Slander.
        for (int i = 0; i < 4; i++)
        {
            foreach (GameObject enemy in Scene.Enemies) Object.Destroy(enemy);
            Engine.Run(1f);
            Assert.Null(GameObject.Find("Slander(Clone)"));
        }
        // The fifth clearing brings the Slander back; counting the top-up in the first two
        // seconds, this is the sixth.
        foreach (GameObject enemy in Scene.Enemies) Object.Destroy(enemy);
        Engine.Run(1f);
        Assert.NotNull(GameObject.Find("Slander(Clone)"));
    }

    [Fact]
    public void Level_five_shows_the_cylinder_alert_once_per_install()
    {
        Scene.Level(5, () => PlayerPrefs.SetInt("MP5_AnimAvailable", 1));
        Engine.Run(4.1f);
        Assert.True(Scene.Hub.GetComponent<lvl5>().alertDialogCylinder.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        // The alert paused the game; normal speed is restored by hand before reloading so the
        // reloaded scene can run its 4.1 seconds.
        Time.timeScale = 1f;
        // The reload keeps PlayerPrefs, so the cylinder alert stays hidden and the game is not
        // paused.
        Engine.Load(GameScene.Index);
        Engine.Run(4.1f);
        Assert.False(Scene.Hub.GetComponent<lvl5>().alertDialogCylinder.activeSelf);
        Assert.Equal(1f, Time.timeScale);
    }

    [Theory]
    [InlineData(0, true)]
    [InlineData(1, false)]
    public void Level_five_pauses_with_the_MP5_alert_near_a_gun_not_yet_had(int had, bool alert)
    {
        Scene.Level(5, () => PlayerPrefs.SetInt("MP5_AnimAvailable", had));
        lvl5 level = Scene.Hub.GetComponent<lvl5>();
        Engine.Step();
        Assert.False(level.alertDialogMp5Gun.activeSelf);
        // Standing on the gun shows the MP5 alert and pauses only when MP5_AnimAvailable is 0.
        level.myPlayer.transform.position = level.mp5Gun.transform.position;
        Engine.Step();
        Assert.Equal(alert, level.alertDialogMp5Gun.activeSelf);
        Assert.Equal(alert ? 0f : 1f, Time.timeScale);
    }
}
