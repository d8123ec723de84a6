/*
 * Checks the player's controls and condition: tapping 3D objects through the screen centre, the
 * fire and switch buttons, the crosshair's automatic fire, jumping, health loss with its sound,
 * vibration and blood, mission failure and med kit pickup. Most tests load a level with
 * Scene.Level, let one step start its scripts, then act and advance time with Engine. Health is
 * read through Scene.Health and sounds through Scene.Sounds.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class PlayerTests
{
    // The player's hand: looks at a point and taps the screen's centre.
    static void TapOn(Vector3 point)
    {
        Camera.main.transform.LookAt(point);
        Engine.Click(new Vector3(Screen.width / 2f, Screen.height / 2f, 0f));
        // The step lets the tap be handled before the test checks its effect.
        Engine.Step();
    }

    [Fact]
    public void Tapping_the_pistol_while_the_picker_shows_arms_the_player()
    {
        Scene.Level(1);
        LevelHandler hub = Scene.Hub;
        Vector3 pistol = GameObject.Find("PickingPistol").transform.position;
        Engine.Step();
        // With the picker button hidden the tap does nothing; once it is shown the same tap arms
        // the player and turns off further 3D touches.
        hub.gunPickerBtn.SetActive(false);
        TapOn(pistol);
        Assert.False(hub.gunView.activeSelf);
        hub.gunPickerBtn.SetActive(true);
        TapOn(pistol);
        Assert.True(hub.gunView.activeSelf);
        Assert.True(hub.GetComponent<ScoreScript>().enabled);
        Assert.True(hub.fpsMain.GetComponent<ColliderDetection>().enabled);
        Assert.False(hub.gunPickerBtn.activeSelf);
        Assert.False(hub.GetComponent<TouchListner3dObject>().enabled);
    }

    [Fact]
    public void Tapping_the_MP5_keeps_it_and_tapping_the_generator_turns_it_up()
    {
        Scene.Level(5);
        GameObject mp5 = Scene.Hub.GetComponent<lvl5>().mp5Gun;
        Engine.Step();
        TapOn(mp5.transform.position);
        // Picking up the MP5 saves it as owned and hides the gun.
        Assert.Equal(1, PlayerPrefs.GetInt("MP5_AnimAvailable"));
        Assert.False(mp5.activeSelf);
        GameObject generator = new GameObject("Generator");
        // One unit below and one ahead of the camera, with a collider so the tap's ray can hit it.
        generator.transform.position = Camera.main.transform.position + new Vector3(0f, -1f, 1f);
        generator.AddComponent<SphereCollider>();
        generator.AddComponent<AudioSource>().volume = 0.2f;
        TapOn(generator.transform.position);
        Assert.Equal("Gen", generator.tag);
        Assert.Equal(1f, generator.GetComponent<AudioSource>().volume);
    }

    [Fact]
    public void The_first_two_guns_are_had_and_the_last_had_gun_is_shown()
    {
        Scene.Level(18, () => PlayerPrefs.SetInt("SniperAvailable", 1));
        gunPurchases guns = Scene.Hub.GetComponent<gunPurchases>();
        // Two more inactive guns are added after the level's own, making four in all.
        guns.snipers = guns.snipers.Concat(new[] { "Sniper", "Rifle" }.Select(n => Scene.Inactive(n).AddComponent<Gun>())).ToArray();
        Engine.Step();
        // With SniperAvailable at 1 the first three are owned and the fourth is not; only the
        // third, the last owned gun, is shown.
        Assert.Equal(new[] { true, true, true, false }, guns.snipers.Select(g => g.availabel));
        Assert.Equal(new[] { false, false, true, false }, guns.snipers.Select(g => g.gameObject.activeSelf));
    }

    static status_withOutMecanim EnemyAhead() =>
        Scene.Enemies.First(e => e.transform.position == GameObject.Find("Spawn0").transform.position).GetComponent<status_withOutMecanim>();

    [Fact]
    public void Fire_button_shoots_the_shown_gun_no_faster_than_its_rate()
    {
        Scene.Level(1);
        status_withOutMecanim target = EnemyAhead();
        GameObject button = new GameObject("btnFire");
        button.AddComponent<ButtonClicks>();
        Engine.Step();
        // With no gun shown, clicking does nothing: health stays 400.
        button.SendMessage("OnClick");
        Engine.Run(0.1f);
        Assert.Equal(400, target.Health);
        Scene.Hub.gunView.SetActive(true);
        // Two clicks in the same frame fire once (400 to 380); after 0.5 seconds more the next
        // click fires again (360).
        button.SendMessage("OnClick");
        button.SendMessage("OnClick");
        Engine.Run(0.1f);
        Assert.Equal(380, target.Health);
        Engine.Run(0.4f);
        button.SendMessage("OnClick");
        Engine.Run(0.1f);
        Assert.Equal(360, target.Health);
    }

    [Fact]
    public void Switch_button_shows_the_next_had_gun_round_and_round()
    {
        Scene.Level(1);
        Gun[] guns = Scene.Hub.GetComponent<gunPurchases>().snipers;
        GameObject button = new GameObject("btnSwitchGun");
        button.AddComponent<ButtonClicks>();
        Engine.Step();
        // The first click shows gun 0 and the second gun 1, each hiding the other.
        button.SendMessage("OnClick");
        Assert.True(guns[0].gameObject.activeSelf);
        Assert.False(guns[1].gameObject.activeSelf);
        button.SendMessage("OnClick");
        Assert.False(guns[0].gameObject.activeSelf);
        Assert.True(guns[1].gameObject.activeSelf);
    }

    [Fact]
    public void Crosshair_turns_red_and_fires_on_an_enemy_and_white_elsewhere()
    {
        Scene.Level(3);
        Image crossHair = Scene.Find<ColliderDetection>("FPSMain").whiteCrossHair;
        status_withOutMecanim target = Scene.Enemies[0].GetComponent<status_withOutMecanim>();
        // The level-3 enemy in view turns the crosshair red, plays anim_cross and is shot without
        // any button.
        Engine.Run(0.5f);
        Assert.Equal(Color.red, crossHair.color);
        Assert.True(crossHair.GetComponent<Animation>().IsPlaying("anim_cross"));
        Assert.True(target.Health < 400);
        // Looking away at the pistol turns it white and plays anim_cross2.
        Camera.main.transform.LookAt(GameObject.Find("PickingPistol").transform.position);
        Engine.Step();
        Assert.Equal(Color.white, crossHair.color);
        Assert.True(crossHair.GetComponent<Animation>().IsPlaying("anim_cross2"));
    }

    [Fact]
    public void Holding_jump_lifts_the_player_who_lands_again()
    {
        Scene.Level(18);
        PointerDownTracker tracker = new GameObject("JumpButton").AddComponent<PointerDownTracker>();
        Transform player = GameObject.Find("Player").transform;
        float ground = player.position.y;
        Engine.Step();
        // Holding for 0.2 seconds lifts the player more than 0.3 units; a second later it has
        // landed at the exact ground height.
        tracker.OnPointerDown(new PointerEventData());
        Engine.Run(0.2f);
        Assert.True(player.position.y > ground + 0.3f);
        tracker.OnPointerUp(new PointerEventData());
        Engine.Run(1f);
        Assert.Equal(ground, player.position.y);
        // A second jump works after landing.
        tracker.OnPointerDown(new PointerEventData());
        Engine.Run(0.2f);
        tracker.OnPointerUp(new PointerEventData());
        Assert.True(player.position.y > ground + 0.3f);
    }

    [Theory]
    [InlineData("True", 1)]
    [InlineData("False", 0)]
    public void A_hit_lowers_the_bar_with_a_sound_and_vibrates_when_set(string vibration, int vibrations)
    {
        Scene.Level(18, () => PlayerPrefs.SetString("VibrationStatus", vibration));
        Engine.Step();
        // From full health a 0.3 hit leaves the bar at 0.7 and plays player_hit; the phone
        // vibrates once only when the setting is the string "True".
        Scene.Health.DecreasePlayerHealth(0.3f);
        Assert.Equal(0.7f, Scene.Health.healthBar.fillAmount, 3);
        Assert.Equal("player_hit", Scene.Sounds.Last());
        Assert.Equal(vibrations, Handheld.vibrations);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(18)]
    public void At_zero_the_mission_fails_once_stopping_the_crosshair_and_play(int level)
    {
        Scene.Level(level);
        Engine.Step();
        // A full hit fails the mission: crosshair off, ScoreScript flagged, time stopped at zero.
        Scene.Health.DecreasePlayerHealth(1f);
        Engine.Step();
        Assert.False(Scene.Find<ColliderDetection>("FPSMain").enabled);
        Assert.True(Scene.Hub.GetComponent<ScoreScript>().isMissionFailed);
        Assert.Equal(0f, Time.timeScale);
        // A further hit after failure must not play the death sound again.
        Scene.Health.DecreasePlayerHealth(0.1f);
        Engine.Run(0.5f);
        Assert.Equal(1, Scene.Sounds.Count(s => s == "player_death"));
    }

    [Fact]
    public void A_kit_dropped_by_a_kill_is_shot_and_refills_the_bar()
    {
        Scene.Level(2);
        // Twenty health lets one automatic bullet kill the enemy ahead.
        EnemyAhead().Health = 20;
        Engine.Step();
        Scene.Health.DecreasePlayerHealth(0.5f);
        Random.InitState(0); // a draw that drops a kit
        Engine.Run(0.2f);
        GameObject kit = GameObject.Find("med_kit(Clone)");
        // Looking at the kit lets the crosshair shoot it within three seconds: it goes, plays
        // medikit once, refills health to full and clears isMediKitGet.
        Camera.main.transform.LookAt(kit.transform.position);
        Engine.Run(3f);
        Assert.True(kit == null);
        Assert.Equal(1, Scene.Sounds.Count(s => s == "medikit"));
        Assert.True(Scene.Health.healthValue >= 1f);
        Assert.Equal(Scene.Health.healthValue, Scene.Health.healthBar.fillAmount);
        Assert.False(Scene.Health.isMediKitGet);
    }

    [Fact]
    public void A_hit_shakes_the_camera_for_a_second_and_the_blood_fades_out()
    {
        Scene.Level(18);
        Engine.Step();
        CameraShakee shake = Scene.Find<CameraShakee>("FPSMain");
        // Enabled by hand; it moves the camera and turns itself off after about a second.
        shake.enabled = true;
        Engine.Run(0.5f);
        Assert.NotEqual(Vector3.zero, shake.transform.localPosition);
        Engine.Run(0.6f);
        Assert.False(shake.enabled);
        // Runs twice to show that each activation restarts the fade at full alpha: about half
        // after 0.3 seconds, under 0.15 and hidden after 0.6.
        for (int bite = 0; bite < 2; bite++)
        {
            Scene.Hub.bloodImage.SetActive(true);
            Assert.Equal(1f, Scene.Hub.bloodImage.GetComponent<Image>().color.a);
            Engine.Run(0.3f);
            Assert.InRange(Scene.Hub.bloodImage.GetComponent<Image>().color.a, 0.3f, 0.7f);
            Engine.Run(0.3f);
            Assert.True(Scene.Hub.bloodImage.GetComponent<Image>().color.a < 0.15f);
            Assert.False(Scene.Hub.bloodImage.activeSelf);
        }
    }
}
