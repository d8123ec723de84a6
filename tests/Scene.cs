using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine is one static whole: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>What the engine does for a test: a fresh start, scene loading and lookups.</summary>
static class Scene
{
    public static void Reset()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        UnityEngine.Random.InitState(7);
        SplashScript.isMenuShown = false;
    }

    public static void Load(int index, Action build)
    {
        Engine.Scenes[index] = build;
        Engine.Load(index);
    }

    /// <summary>The start's gameplay scene playing the level; saved prefs are set first.</summary>
    public static void Level(int level, Action prefs = null)
    {
        Reset();
        PlayerPrefs.SetInt("SelectedLevel", level);
        prefs?.Invoke();
        Load(GameScene.Index, GameScene.Build);
    }

    public static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();
    public static GameObject[] Enemies => GameObject.FindGameObjectsWithTag("Enemy");
    public static LevelHandler Hub => Find<LevelHandler>("LevelHandler");
    public static PlayerHealth Health => Find<PlayerHealth>("Player");
    public static List<string> Sounds => Find<SoundPlayerScript>("LevelHandler").listnerr.GetComponent<AudioSource>().played.Select(c => c.name).ToList();

    public static GameObject Inactive(string name)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        return go;
    }
}
