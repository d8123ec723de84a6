// The start: does the engine's part for one level of the gameplay scene and plays it.
// dotnet run --project example -- <level> <seconds>
using System;
using UnityEngine;

int level = args.Length > 0 ? int.Parse(args[0]) : 3;
int seconds = args.Length > 1 ? int.Parse(args[1]) : 30;

PlayerPrefs.SetInt("SelectedLevel", level);
Engine.Scenes[GameScene.Index] = GameScene.Build;
Engine.Load(GameScene.Index);
GameObject levelHandler = GameObject.Find("LevelHandler");
ScoreScript score = levelHandler.GetComponent<ScoreScript>();
PlayerHealth health = GameObject.Find("Player").GetComponent<PlayerHealth>();

for (int second = 1; second <= seconds; second++)
{
    for (int frame = 0; frame < 60; frame++)
    {
        GameScene.AimAtNearestEnemy();
        Engine.Step();
    }
    Console.WriteLine($"t={second,3}s  enemies alive={GameObject.FindGameObjectsWithTag("Enemy").Length}  score={score.myScore}  health={health.healthValue:F2}");
}
Console.WriteLine($"Level {level} after {seconds} s: {score.myScore / 10} enemies killed, score {score.myScore}, player health {health.healthValue:F2}"
    + (score.isMissionFailed ? ", mission failed, play stopped" : ""));
