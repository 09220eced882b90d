// Plays the editor's part: builds a level's objects as its scene would hold them. The gun is at the player;
// sub-level i has a log ahead at x = 5 * i and its enemy behind the log.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each new GameObject joins the engine's object list as it is built. A script added to an active
/// object runs its Awake inside AddComponent, so that Awake sees only what earlier lines have set.
/// </summary>
public class Level
{
    public UI ui = new GameObject("UI").AddComponent<UI>();
    public CharacterController player = new GameObject("Player") { tag = "Player" }.AddComponent<CharacterController>();
    public LaserControl laser = new GameObject("Gun").AddComponent<LaserControl>();
    public GameManager gameManager = new GameObject("GameManager").AddComponent<GameManager>();
    public InGame inGame;
    public PlatfromColor platforms = new GameObject("Platforms").AddComponent<PlatfromColor>();
    public List<RollBarks> logs = new List<RollBarks>();

    public Level(int subLevelCount)
    {
        ui.ingame = new GameObject("In-game panel");
        ui.levelcomplete = new GameObject("Level-complete panel");
        ui.levelfail = new GameObject("Level-fail panel");
        ui.levelcomplete.SetActive(false);
        ui.levelfail.SetActive(false);
        // The panel is already hidden here, so LevelComplete's Awake is held back until
        // SetActive(true) shows the panel.
        ui.levelcomplete.AddComponent<LevelComplete>();
        inGame = ui.ingame.AddComponent<InGame>();
        // One stage image per sub-level, so Level(2) gives two stages, the total that Program
        // prints.
        inGame.sls = Enumerable.Range(0, subLevelCount).Select(i => new GameObject("Stage").AddComponent<Image>()).ToArray();
        platforms.colors = new[] { new Color { b = 1, a = 1 }, new Color { r = 1, g = 1, a = 1 } };
        platforms.p1 = new Material();

        player.gameObject.AddComponent<Animator>();
        player.gameObject.AddComponent<SphereCollider>();
        player.playerAnimation = player.gameObject.AddComponent<PlayerAnimation>();
        player.playerAnimation.ragDoll = Bodies();
        // The gun sits at the origin facing +z, the default forward. With no aiming, the ray meets
        // the first log's sphere (centre z = 10, radius 0.5) at z = 9.5.
        laser.lr = laser.gameObject.AddComponent<LineRenderer>();
        laser.gunTransfrom = laser.transform;

        for (int i = 0; i < subLevelCount; i++)
        {
            // The enemy gets no collider, so the raycast can stop only at the log in front of it.
            var enemy = new GameObject("Enemy " + (i + 1)) { tag = "Enemy" };
            enemy.transform.position = new Vector3(5 * i, 0, 14);
            // The controller is added first, so its Awake runs while ea is still null.
            var ea = enemy.AddComponent<EnemyCharacterController>().ea = enemy.AddComponent<EnemyAnimation>();
            ea.animator = enemy.AddComponent<Animator>();
            ea.ragDoll = Bodies();
            // One SubLevels is appended per pass, so gameManager.subLevels[i] holds the enemy
            // behind logs[i].
            var subLevel = new GameObject("Sub-level").AddComponent<SubLevels>();
            subLevel.enemies.Add(enemy);
            gameManager.subLevels.Add(subLevel);

            var log = new GameObject("Log " + (i + 1)) { tag = "Barks" }.AddComponent<RollBarks>();
            log.transform.position = new Vector3(5 * i, 0, 10);
            log.gameObject.AddComponent<SphereCollider>();
            log.rope = new GameObject("Rope");
            log.nearByEnemies.Add(enemy);
            logs.Add(log);
        }
        new GameObject("AdManager").AddComponent<AdManager>();
    }

    /// <summary>
    /// Each call builds new Hips and Head bodies, so the player and every enemy get a ragdoll of
    /// their own, and each body starts kinematic.
    /// </summary>
    static Rigidbody[] Bodies() => new[] { "Hips", "Head" }.Select(name =>
    {
        var body = new GameObject(name).AddComponent<Rigidbody>();
        body.isKinematic = true;
        return body;
    }).ToArray();
}
