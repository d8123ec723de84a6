/*
 * Drives the menu scenes: splash, loading, level selection, the menu's lock icons and ad start-up.
 * Each test resets the scene, writes the PlayerPrefs it needs, then calls Scene.Load with a scene
 * index and a setup lambda that adds the script under test and its UI fields. Success is read from
 * Application.loadedLevel, with indexes 0 splash, 1 menu, 2 level selection, 5 first mission and 8
 * loading. Button clicks are counted from the clips played on the SoundPlayerScript's listener.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    static Image Splash(int level, bool menuShown)
    {
        Scene.Reset();
        // isMenuShown is static and survives between tests, so every splash test sets it.
        SplashScript.isMenuShown = menuShown;
        PlayerPrefs.SetInt("SelectedLevel", level);
        Image bar = null;
        // The bar is assigned inside the setup lambda and captured in the local, so the caller can
        // inspect it after loading.
        Scene.Load(0, () => new GameObject("Splash").AddComponent<SplashScript>().progressBarrr = bar = new GameObject("Bar").AddComponent<Image>());
        return bar;
    }

    [Fact]
    public void Splash_loads_the_menu_filling_the_bar_and_keeps_the_screen_on()
    {
        Image bar = Splash(1, false);
        // The splash stays on scene 0 for the first step and moves to the menu on the second, with
        // the bar at 0.9.
        Engine.Step();
        Assert.Equal(0, Application.loadedLevel);
        Engine.Step();
        Assert.Equal(0.9f, bar.fillAmount);
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
    }

    [Theory]
    [InlineData(false, 12, 1)]
    [InlineData(true, 10, 2)]
    [InlineData(true, 11, 3)]
    public void Splash_offset_follows_the_menu_and_level_eleven(bool menuShown, int level, int scene)
    {
        Splash(level, menuShown);
        Engine.Run(0.1f);
        // Without the menu shown it goes to scene 1; with it shown it goes to 2, except for saved
        // level 11, which goes to 3.
        Assert.Equal(scene, Application.loadedLevel);
    }

    [Theory]
    [InlineData(0, 1)]
    [InlineData(5, 5)]
    public void Loading_loads_the_saved_scene_in_landscape(int saved, int scene)
    {
        Scene.Reset();
        // With no saved key the loader falls back to scene 1; a saved 5 loads scene 5.
        if (saved > 0) PlayerPrefs.SetInt("NextSceneToLoad", saved);
        Image bar = null;
        Scene.Load(8, () => new GameObject("Loading").AddComponent<LoadingScriptt>().progressBarrr = bar = new GameObject("Bar").AddComponent<Image>());
        Engine.Step();
        Engine.Step();
        Assert.Equal(scene, Application.loadedLevel);
        Assert.Equal(0.9f, bar.fillAmount);
        Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
    }

    static LevelSelectionHandler Picker(int cleared)
    {
        Scene.Reset();
        PlayerPrefs.SetInt("NoOfLevelsCleared", cleared);
        LevelSelectionHandler picker = null;
        Scene.Load(2, () =>
        {
            GameObject menu = new GameObject("MenuHandler");
            SoundPlayerScript sound = menu.AddComponent<SoundPlayerScript>();
            // The listener's AudioSource plays the button sound that Clicks counts.
            sound.listnerr = new GameObject("Listener");
            sound.listnerr.AddComponent<AudioSource>();
            sound.buttonSound = new AudioClip("button");
            picker = menu.AddComponent<LevelSelectionHandler>();
            picker.missionStatmentText = new GameObject("Statement").AddComponent<Text>();
            picker.allMissionStatments = new[] { "Clear the town" };
            // Ten chapter sprites named chapter0 to chapter9, matching the arrow range 0 to 9.
            picker.allLevelImages = Enumerable.Range(0, 10).Select(i => new Sprite { name = "chapter" + i }).ToArray();
            picker.WarningDialog = Scene.Inactive("Warning");
            picker.ChapterNumberText = new GameObject("Chapter").AddComponent<Text>();
            picker.levelImageContainerButton = new GameObject("Image").AddComponent<Image>();
            picker.rightArrowButton = new GameObject("Right");
            // The left arrow and lock start hidden and the right arrow shown, the state for the
            // first chapter.
            picker.leftArrowButton = Scene.Inactive("Left");
            picker.lockSprite = Scene.Inactive("Lock");
        });
        // One step lets the handler start before the test presses anything.
        Engine.Step();
        return picker;
    }

    static int Clicks(LevelSelectionHandler picker) =>
        picker.GetComponent<SoundPlayerScript>().listnerr.GetComponent<AudioSource>().played.Count(c => c.name == "button");

    [Fact]
    public void Starting_an_unlocked_chapter_saves_it_shows_an_ad_and_loads_the_mission()
    {
        LevelSelectionHandler picker = Picker(0);
        int ads = AdsManager.Instance.interstitialsRequested;
        // With none cleared the first chapter is open: it saves level 1 and scene 5, asks for one
        // interstitial and goes to the loading scene 8.
        picker.MissionStartMethod();
        Engine.Step();
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedLevel"));
        Assert.Equal(5, PlayerPrefs.GetInt("NextSceneToLoad"));
        Assert.Equal(ads + 1, AdsManager.Instance.interstitialsRequested);
        Assert.Equal(8, Application.loadedLevel);
        Assert.Equal(1, Clicks(picker));
    }

    [Fact]
    public void Arrows_step_between_the_bounds_and_lock_chapters_past_the_cleared()
    {
        LevelSelectionHandler picker = Picker(1);
        // One step right from the start shows "3" with sprite chapter1 and no lock, since one
        // level has been cleared.
        picker.RightArrowButton();
        Assert.Equal("3", picker.ChapterNumberText.text);
        Assert.Equal("chapter1", picker.levelImageContainerButton.sprite.name);
        Assert.True(picker.leftArrowButton.activeSelf);
        Assert.False(picker.lockSprite.activeSelf);
        // A second step right passes the cleared count and shows the lock.
        picker.RightArrowButton();
        Assert.True(picker.lockSprite.activeSelf);
        // Extra presses stop at 9 and hide the right arrow; at 0 the left arrow is hidden.
        for (int i = 0; i < 9; i++) picker.RightArrowButton();
        Assert.Equal(9, LevelSelectionHandler.rightArrowNo);
        Assert.False(picker.rightArrowButton.activeSelf);
        picker.LeftArrowButton();
        Assert.True(picker.rightArrowButton.activeSelf);
        for (int i = 0; i < 9; i++) picker.LeftArrowButton();
        Assert.Equal(0, LevelSelectionHandler.rightArrowNo);
        Assert.False(picker.leftArrowButton.activeSelf);
        Assert.False(picker.lockSprite.activeSelf);
        // Every press clicks, even at the bounds: 2 + 9 + 1 + 9 = 21.
        Assert.Equal(21, Clicks(picker));
    }

    [Fact]
    public void A_locked_chapter_opens_the_warning_and_starts_nothing()
    {
        LevelSelectionHandler picker = Picker(0);
        int ads = AdsManager.Instance.interstitialsRequested;
        picker.RightArrowButton();
        // The chapter is locked, so starting shows the warning, stays on scene 2, asks for no ad
        // and saves no level.
        picker.MissionStartMethod();
        Engine.Step();
        Assert.True(picker.WarningDialog.activeSelf);
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(ads, AdsManager.Instance.interstitialsRequested);
        Assert.False(PlayerPrefs.HasKey("SelectedLevel"));
    }

    [Fact]
    public void Back_and_escape_return_to_the_menu()
    {
        LevelSelectionHandler picker = Picker(0);
        picker.BackButtonMethod();
        Engine.Step();
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(1, Clicks(picker));
        Picker(0);
        // A second picker checks that Escape does the same as the back button.
        Engine.Press(KeyCode.Escape);
        Engine.Step();
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void Menu_opens_the_locks_of_cleared_levels()
    {
        Scene.Reset();
        PlayerPrefs.SetInt("NoOfLevelsCleared", 2);
        GameObject[] locks = null;
        Scene.Load(1, () => new GameObject("Menu").AddComponent<LockerUnlockerChecker>().alLocksForModeOne =
            locks = Enumerable.Range(0, 5).Select(i => new GameObject("Lock" + i)).ToArray());
        Engine.Step();
        // With two levels cleared the first three locks are hidden and the last two stay.
        Assert.Equal(new[] { false, false, false, true, true }, locks.Select(l => l.activeSelf));
        Assert.True(SplashScript.isMenuShown);
    }

    [Fact]
    public void Ad_service_starts_a_second_and_a_half_after_the_scene()
    {
        Scene.Reset();
        Scene.Load(1, () => new GameObject("Ads").AddComponent<UnityAdsHandler>());
        // Ads start between 1.45 and 1.55 seconds after the scene loads, using
        // UtilityClass.Unity_AndroidID as the game id.
        Engine.Run(1.45f);
        Assert.False(Advertisement.isInitialized);
        Engine.Run(0.1f);
        Assert.True(Advertisement.isInitialized);
        Assert.Equal(UtilityClass.Unity_AndroidID, Advertisement.gameId);
    }
}
