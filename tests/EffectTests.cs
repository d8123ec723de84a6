/*
 * Tests that drive sound, shooting, effect, UI and helper scripts through the stub engine and
 * check what they leave behind. Each test sets up objects, then advances simulated time with
 * Engine.Step for one frame or Engine.Run for a span of seconds, so deferred work such as Destroy,
 * Invoke and coroutines gets its turn before the assertions. Engine and Time hold static state, so
 * every test that touches the scene first calls Scene.Reset or Scene.Level. Played sounds are read
 * back from Scene.Sounds, and the first test checks them in the order they were played.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EffectTests
{
    [Fact]
    public void Each_sound_goes_through_play_one_shot_and_robots_ring_metal()
    {
        Scene.Level(18);
        SoundPlayerScript sound = Scene.Hub.GetComponent<SoundPlayerScript>();
        sound.PlayButtonClickSound();
        sound.PlayBloodSplaterrSound();
        sound.PlayerHitSound();
        sound.PlayMyDeathSound();
        sound.PlayEnemyFireSound();
        sound.PlaySlanderExplosionSound();
        sound.PlayMediKitHit();
        GunHanddle gun = Scene.Find<GunHanddle>("Player");
        Engine.Step();
        foreach (string target in new[] { "Robot", "Crate" })
        {
            GameObject prefab = Engine.Prefab(target);
            // The collider is put on the prefab so that the clone placed five units in front of
            // the main camera has a collider in the line of fire.
            prefab.AddComponent<SphereCollider>();
            GameObject shot = Object.Instantiate(prefab, Camera.main.transform.position + Camera.main.transform.forward * 5f, Quaternion.identity);
            gun.Shoot();
            // The target is destroyed and half a second is run before the next pass, so each shot
            // meets only the one target made for it.
            Object.Destroy(shot);
            Engine.Run(0.5f);
        }
        sound.PlayEnemyDeathSound();
        // After the seven direct calls, the robot shot adds hit_metal and the crate shot adds
        // hit_body, in loop order.
        Assert.Equal(new[] { "button", "blood_splatter", "player_hit", "player_death", "enemy_fire", "explosion", "medikit", "hit_metal", "hit_body" },
            Scene.Sounds.Take(9));
        // Only the start of the last sound's name is checked.
        Assert.StartsWith("enemy_death", Scene.Sounds.Last());
    }

    [Fact]
    public void A_shell_rings_and_sparks_when_it_lands_with_pitch_following_time_scale()
    {
        Scene.Reset();
        new GameObject("Ground").AddComponent<SphereCollider>();
        GameObject shell = new GameObject("Shell");
        shell.transform.position = new Vector3(0f, 3f, 0f);
        // Worked timing: the ground sphere has radius 0.5 and the shell 0.1, so they touch once
        // the shell's centre is below y = 0.6; falling 2.4 units at 5 per second, with no gravity
        // in the stub, takes 0.48 s, inside the one-second run.
        shell.AddComponent<SphereCollider>().radius = 0.1f;
        shell.AddComponent<Rigidbody>().velocity = new Vector3(0f, -5f, 0f);
        ShellDrop drop = shell.AddComponent<ShellDrop>();
        drop.Sounds = new[] { new AudioClip("shell") };
        drop.ParticleHit = Engine.Prefab("Spark");
        // No AudioSource is added in this test; it is expected to have come along with ShellDrop.
        AudioSource source = shell.GetComponent<AudioSource>();
        Engine.Run(1f);
        Assert.Equal(new[] { "shell" }, source.played.Select(c => c.name));
        Assert.NotNull(GameObject.Find("Spark(Clone)"));
        // The asserted pairs, a time scale of 0.25 giving a pitch of 0.5 and 0.75 giving 0.75,
        // show that pitch follows time scale without simply equalling it; a Step after each change
        // lets a frame pick it up.
        Time.timeScale = 0.25f;
        Engine.Step();
        Assert.Equal(0.5f, source.pitch);
        Time.timeScale = 0.75f;
        Engine.Step();
        Assert.Equal(0.75f, source.pitch);
    }

    [Fact]
    public void Typewriter_types_one_character_at_a_time()
    {
        Scene.Reset();
        GameObject label = new GameObject("Label");
        Text text = label.AddComponent<Text>();
        myTypewriter writer = label.AddComponent<myTypewriter>();
        writer.textToType = "Go on";
        writer.delay = 0.1f;
        // With a 0.1 s delay, 0.15 s leaves time for only the first character.
        Engine.Run(0.15f);
        Assert.Equal("G", text.text);
        Engine.Run(1f);
        Assert.Equal("Go  on", text.text);
    }

    [Fact]
    public void Alert_dialog_stops_and_resumes_play()
    {
        Scene.Reset();
        AlertDialogScript dialog = new GameObject("Dialog").AddComponent<AlertDialogScript>();
        dialog.StopGameNow();
        // A Step follows each call so a frame runs before Time.deltaTime is read.
        Engine.Step();
        Assert.Equal(0f, Time.deltaTime);
        dialog.PlayGameNow();
        Engine.Step();
        Assert.Equal(Engine.FrameTime, Time.deltaTime);
    }

    [Fact]
    public void Mouse_buttons_move_and_turn_the_enabled_subscribers()
    {
        Scene.Reset();
        new GameObject("Manager").AddComponent<Managerr>();
        GameObject box = new GameObject("Box");
        box.AddComponent<PositionChanger>();
        box.AddComponent<RotationChanger>();
        Engine.Click(Vector3.zero, 0);
        Engine.Step();
        Assert.Equal(new Vector3(0f, 0.1f, 0f), box.transform.position);
        // Assert.Equal on Vector3 goes through Equals and the stub's tolerant ==, so rounding in
        // the rotation does not fail the check.
        Assert.Equal(Quaternion.Euler(0f, 5f, 0f) * Vector3.forward, box.transform.forward);
        Engine.Click(Vector3.zero, 1);
        Engine.Step();
        Assert.Equal(Vector3.zero, box.transform.position);
        Assert.Equal(Vector3.forward, box.transform.forward);
        // With PositionChanger disabled a click no longer moves the box, so only enabled
        // components react to the buttons.
        box.GetComponent<PositionChanger>().enabled = false;
        Engine.Click(Vector3.zero, 0);
        Engine.Step();
        Assert.Equal(Vector3.zero, box.transform.position);
    }

    [Fact]
    public void Animation_script_moves_back_one_second_and_forth_the_next()
    {
        Scene.Reset();
        GameObject bob = new GameObject("Bob");
        bob.AddComponent<AnimationScript>().temp = Vector3.up;
        Engine.Run(1f);
        // The last argument rounds both values to one decimal place before they are compared.
        Assert.Equal(-1f, bob.transform.position.y, 1);
        Engine.Run(1f);
        Assert.Equal(0f, bob.transform.position.y, 1);
    }

    [Fact]
    public void Auto_scripts_hide_or_destroy_their_object_after_their_time()
    {
        Scene.Reset();
        GameObject hint = new GameObject("Hint");
        hint.AddComponent<AutoDeActive>();
        GameObject spark = new GameObject("Spark");
        spark.AddComponent<AutoDestroy>();
        // Both scripts act at the two-second mark: 1.9 s is before it and 2.1 s after.
        Engine.Run(1.9f);
        Assert.True(hint.activeSelf);
        Assert.False(spark == null);
        Engine.Run(0.2f);
        Assert.False(hint.activeSelf);
        Assert.True(spark == null);
        // Hiding again 2.1 s after being set active shows that the countdown starts over when the
        // object is reactivated.
        hint.SetActive(true);
        Engine.Run(2.1f);
        Assert.False(hint.activeSelf);
    }

    /// <summary>
    /// Subclass only to read CC_Base's material through a public property in the assertions.
    /// </summary>
    class ImageEffect : CC_Base
    {
        public Material Made => material;
    }

    /// <summary>
    /// The effect stays enabled only when image effects are supported, a shader is set and that
    /// shader reports support; any one of the three being false leaves it disabled after a frame.
    /// </summary>
    [Theory]
    [InlineData(true, true, true, true)]
    [InlineData(false, true, true, false)]
    [InlineData(true, false, true, false)]
    [InlineData(true, true, false, false)]
    public void Image_effect_runs_only_with_image_effects_and_a_supported_shader(bool effects, bool shader, bool supported, bool runs)
    {
        Scene.Reset();
        SystemInfo.supportsImageEffects = effects;
        ImageEffect effect = new GameObject("Camera").AddComponent<ImageEffect>();
        if (shader) effect.shader = new Shader { isSupported = supported };
        Engine.Step();
        // No Camera is added in this test, so adding the effect must bring one.
        Assert.NotNull(effect.GetComponent<Camera>());
        Assert.Equal(runs, effect.enabled);
    }

    [Fact]
    public void Image_effect_makes_its_material_once_and_frees_it_when_off()
    {
        Scene.Reset();
        ImageEffect effect = new GameObject("Camera").AddComponent<ImageEffect>();
        effect.shader = new Shader();
        Engine.Step();
        Material material = effect.Made;
        Assert.Same(material, effect.Made);
        Assert.Equal(HideFlags.HideAndDontSave, material.hideFlags);
        effect.enabled = false;
        // The material now compares equal to null, which under the stub's null rule means it has
        // been destroyed.
        Assert.True(material == null);
    }

    [Fact]
    public void Apples_order_cheapest_first()
    {
        var apples = new List<Apple> { new Apple("red", 30), new Apple("green", 10), new Apple("gold", 20) };
        // Sort orders by price ascending, 10, 20, 30, and a null compares as smaller, giving 1.
        apples.Sort();
        Assert.Equal(new[] { "green", "gold", "red" }, apples.Select(a => a.Name));
        Assert.Equal(1, apples[0].CompareTo(null));
        Scene.Reset();
        new GameObject("Apples").AddComponent<SomeClass>();
        // A single frame with SomeClass present checks only that it runs without throwing.
        Engine.Step();
    }

    [Fact]
    public void Saved_bools_are_one_and_zero_and_a_missing_key_gives_the_default()
    {
        Scene.Reset();
        PlayerPrefsHandler.SetBool("Music", true);
        PlayerPrefsHandler.SetBool("Shake", false);
        Assert.Equal(1, PlayerPrefs.GetInt("Music"));
        Assert.Equal(0, PlayerPrefs.GetInt("Shake"));
        Assert.True(PlayerPrefsHandler.GetBool("Music"));
        Assert.False(PlayerPrefsHandler.GetBool("Shake", true));
        Assert.True(PlayerPrefsHandler.GetBool("Missing", true));
        PlayerPrefs.SetInt("Odd", 2);
        // A stored 2 reads as false, so GetBool does not treat every nonzero value as true.
        Assert.False(PlayerPrefsHandler.GetBool("Odd"));
    }
}
