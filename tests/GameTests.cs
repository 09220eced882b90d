/*
 * Checks the game's scripts inside the engine classes' own loop. Each test builds objects through
 * Level or by hand, moves time with Engine.RunFrame, and then asserts on fields, the active scene,
 * saved ints or printed text. The constructor loads a scene, which empties the engine's objects
 * and pending Invokes, and it clears PlayerPrefs, so each test starts from nothing.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-in's state is static: the tests stay in one class, so they run one at a time.
public class GameTests
{
    public GameTests()
    {
        SceneManager.LoadScene("test");
        PlayerPrefs.ints.Clear();
    }

    /// <summary>
    /// Points Console at a fresh writer and leaves it there, so the returned text is only what was
    /// written while action ran.
    /// </summary>
    static string Printed(Action action)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        action();
        return output.ToString();
    }

    static string Scene() => SceneManager.GetActiveScene().name;

    [Fact]
    public void PlayLoadsTheSavedLevelAndFromTwentyFiveLevelOne()
    {
        var menu = new GameObject("Menu").AddComponent<Menu>();
        menu.GameStart();
        // With PlayerPrefs empty, GameStart loads scene 1. A saved 24 loads 24, but a saved 25
        // goes back to 1.
        Assert.Equal("1", Scene());
        PlayerPrefs.SetInt("Level", 24);
        menu.GameStart();
        Assert.Equal("24", Scene());
        PlayerPrefs.SetInt("Level", 25);
        menu.GameStart();
        Assert.Equal("1", Scene());
    }

    [Fact]
    public void PrivacyPolicyOpensThePolicy()
    {
        var menu = new GameObject("Menu").AddComponent<Menu>();
        Assert.Contains("https://policies.example/privacy/policy.txt", Printed(menu.PrivacyPolicy));
    }

    [Fact]
    public void LevelCompletePanelShowsAnAdAndRaisesTheSavedLevelWhenFirstShown()
    {
        new GameObject("AdManager").AddComponent<AdManager>();
        var panel = new GameObject("Panel");
        // The panel is hidden before LevelComplete is added, so its Awake runs only at
        // SetActive(true). The frame that follows then runs its Start.
        panel.SetActive(false);
        panel.AddComponent<LevelComplete>();
        panel.SetActive(true);
        Assert.Contains("ad would show", Printed(() => Engine.RunFrame(0.1f)));
        Assert.Equal(2, PlayerPrefs.GetInt("Level", 1));
    }

    [Fact]
    public void NextLevelLoadsTheFollowingSceneAndAfterTwentyFourSceneZero()
    {
        var levelComplete = new GameObject("Panel").AddComponent<LevelComplete>();
        // One frame first, so LevelComplete's Start has run before levelcompleted is called.
        Engine.RunFrame(0.1f);
        SceneManager.LoadScene("23");
        levelComplete.levelcompleted();
        Assert.Equal("24", Scene());
        levelComplete.levelcompleted();
        Assert.Equal("0", Scene());
    }

    [Fact]
    public void LaserStopsAtTheFirstHitPastTheIgnoreLayerAndFollowsItsTag()
    {
        var level = new Level(1);
        var laser = level.laser;
        var log = level.logs[0].gameObject;
        // A sphere on the player's Hips body at z = 5 lies between the gun and the log. Yet the
        // log is still the hit, so the ray passes the ragdoll, which is on layer 8 after a frame.
        level.player.playerAnimation.ragDoll[0].gameObject.AddComponent<SphereCollider>().transform.position = new Vector3(0, 0, 5);
        Engine.RunFrame(0.1f);
        Assert.Equal((true, false, log), (laser.barksOnSight, laser.enemyOnSight, laser.rayHitEnemy));
        // The hit point is the log's centre at z = 10 less its radius of 0.5.
        Assert.Equal(new Vector3(0, 0, 9.5f), laser.lr.GetPosition(1));
        log.tag = "Enemy";
        Engine.RunFrame(0.1f);
        Assert.Equal((true, false), (laser.enemyOnSight, laser.barksOnSight));
        // The raycast skips inactive objects, so nothing is hit and rayHitEnemy becomes null.
        log.SetActive(false);
        Engine.RunFrame(0.1f);
        Assert.Equal((false, null), (laser.enemyOnSight, laser.rayHitEnemy));
        log.SetActive(true);
        log.tag = "Explosion";
        Engine.RunFrame(0.1f);
        log.tag = "Untagged";
        Engine.RunFrame(0.1f);
        // The log is still hit while untagged, yet rayHitEnemy is null, so that field follows the
        // tag and not just the hit.
        Assert.Equal((false, false, null), (laser.explosionOnSight, laser.enemyOnSight, laser.rayHitEnemy));
    }

    [Fact]
    public void PlatformTakesOneOfTheListedColours()
    {
        var platforms = new Level(1).platforms;
        Engine.RunFrame(0.1f);
        Assert.Contains(platforms.p1.color, platforms.colors);
    }

    [Fact]
    public void PlayerDeathDropsTheRagdollHidesTheGunAndFailsTheLevel()
    {
        var level = new Level(1);
        var ragDoll = level.player.playerAnimation.ragDoll;
        Engine.RunFrame(0.1f);
        Assert.All(ragDoll, body => Assert.Equal(8, body.gameObject.layer));
        level.player.playerAnimation.ActivateRagDoll();
        Assert.False(level.player.playerAnimation.animator.enabled || level.player.GetComponent<Collider>().enabled);
        Assert.All(ragDoll, body => Assert.False(body.isKinematic));
        Assert.False(level.laser.gameObject.activeSelf);
        Assert.True(level.ui.levelfail.activeSelf && !level.ui.levelcomplete.activeSelf && !level.ui.ingame.activeSelf && !level.player.enabled);
    }

    [Fact]
    public void RollingLogHidesItsRopeThenDropsEveryoneInRange()
    {
        var level = new Level(1);
        var log = level.logs[0];
        var enemy = log.nearByEnemies[0].GetComponent<EnemyCharacterController>().ea;
        // With the player in the log's list, the roll drops the player too, which is why the fail
        // panel ends up shown.
        log.nearByEnemies.Add(level.player.gameObject);
        Engine.RunFrame(0.1f);
        log.RollTheBarks();
        Assert.False(log.rope.activeSelf);
        // The roll came at t = 0.1. At 0.9 the enemy still stands and at 1.0 it has fallen, so the
        // drop comes 0.8 to 0.9 s after the roll.
        Engine.RunFrame(0.8f);
        Assert.True(enemy.animator.enabled);
        Engine.RunFrame(0.1f);
        Assert.False(enemy.animator.enabled);
        Assert.All(enemy.ragDoll, body => Assert.False(body.isKinematic));
        Assert.Empty(level.gameManager.subLevels[0].enemies);
        Assert.True(level.ui.levelfail.activeSelf);
    }

    [Fact]
    public void SubLevelsFinishedOnceTheirEnemiesAreGoneLightTheNextStageThenCompleteTheLevel()
    {
        var level = new Level(2);
        foreach (var log in level.logs)
        {
            // Checked before each roll: the complete panel stays hidden until the last sub-level
            // finishes.
            Assert.False(level.ui.levelcomplete.activeSelf);
            log.RollTheBarks();
            for (int frame = 0; frame < 12; frame++)
            {
                Engine.RunFrame(0.1f);
            }
            // Every stage, not just the current one, must be red after each log.
            Assert.All(level.inGame.sls, stage => Assert.Equal(Color.red, stage.color));
        }
        Assert.True(level.ui.levelcomplete.activeSelf && !level.ui.levelfail.activeSelf && !level.ui.ingame.activeSelf && !level.player.enabled);
        // Completing the level raises the saved level from the default of 1 to 2.
        Assert.Equal(2, PlayerPrefs.GetInt("Level", 1));
    }
}
