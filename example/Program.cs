// The start: plays the editor's and the player's part, through the stand-in's loop, and prints each step.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

var menu = new GameObject("Menu").AddComponent<Menu>();
menu.PrivacyPolicy();
// GameStart changes the active scene, and loading a scene empties the engine's objects and pending
// Invokes, so the level is built only after it.
menu.GameStart();
Console.WriteLine("Play loaded scene " + SceneManager.GetActiveScene().name);

var level = new Level(2);
var laser = level.laser;
foreach (var log in level.logs)
{
    // Aims from the gun at the origin toward each log in turn, (0,0,10) then (5,0,10). The raycast
    // normalizes the direction, so its length does not matter.
    laser.gunTransfrom.forward = log.transform.position - laser.gunTransfrom.position;
    Engine.RunFrame(0.1f);
    Console.WriteLine($"Laser on {laser.rayHitEnemy.name}: enemy {laser.enemyOnSight}, explosion {laser.explosionOnSight}, barks {laser.barksOnSight}");
    if (laser.barksOnSight)
    {
        laser.rayHitEnemy.GetComponent<RollBarks>().RollTheBarks();
    }
    // Twelve frames of 0.1 s give 1.2 s after the roll, past the point, between 0.8 and 0.9 s, at
    // which the tests see the enemy drop.
    for (int frame = 0; frame < 12; frame++)
    {
        Engine.RunFrame(0.1f);
    }
    var enemy = log.nearByEnemies[0];
    Console.WriteLine(enemy.name + (enemy.GetComponent<EnemyCharacterController>().ea.animator.enabled ? " stands" : " fell"));
    Console.WriteLine($"Stages lit: {level.inGame.slCount + 1} of {level.inGame.sls.Length}");
}

Console.WriteLine($"Level-complete panel shown: {level.ui.levelcomplete.activeSelf}; saved level {PlayerPrefs.GetInt("Level", 1)}");
level.ui.levelcomplete.GetComponent<LevelComplete>().levelcompleted();
Console.WriteLine("Next level loaded scene " + SceneManager.GetActiveScene().name);
