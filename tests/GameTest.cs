using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

// The scripts keep their state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh with the example's scene and plays it with the example's
/// commands; what the stand-ins print is kept in Output.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Console.SetOut(output);
        Engine.Reset();
        LevelManager.CheckReplay = 0;
        SoundMusicButtonControll.VibrateStateInt = 1;
        Player2D.isJump = false;
        Advertisement.Ready = true;
        UnityEngine.Random.InitState(1);
        Scene.Register();
        Engine.LoadScene(Scene.Name);
    }

    public void Dispose()
    {
        Assert.DoesNotContain("Exception", Output);
    }

    protected string Output => output.ToString();

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Execute(command);
        }
    }

    protected static T Get<T>(string path) => GameObject.Find(path).GetComponent<T>();
    protected static string Text(string path) => Get<Text>(path).text;
    protected static bool Shown(string path) => GameObject.Find(path) != null;
    protected static GameState State => LevelManager.THIS.gameState;
    protected static Player2D Player => Get<Player2D>("Player");
    protected static DataManager Data => DataManager.Instance;
    protected static int Played(string sound) => SoundController.Sound.audiosource.Played.Count(s => s == sound);
    protected static string Music => MusicController.Music.audiosource.clip.name;

    /// <summary>
    /// Home, Play, and on to the run; the spawners are held off unless asked for.
    /// </summary>
    protected static void StartRun(bool spawners = false)
    {
        Do("wait 1.1", "click HomeScene/Play", "wait 0.1");
        Player._EnemyNormalScript.enabled = Player._groundEnemyScript.enabled = Player._flyingEnemyScript.enabled = spawners;
        Do("wait 2.1");
    }

    /// <summary>
    /// A copy of a spawner's enemy at x, started by a frame; it stands still unless given a speed.
    /// </summary>
    protected static GameObject Foe(string spawner, float x, float speed = 0)
    {
        GameObject prefab = Get<EnemyNormalManager>("Enemy/" + spawner).enemyPrefab;
        GameObject foe = UnityEngine.Object.Instantiate(prefab, new Vector3(x, 0, 0), Quaternion.identity);
        foe.GetComponent<Enemy2D>().speed = speed;
        Engine.Frame();
        return foe;
    }

    protected static void Attack()
    {
        Do("click 1MainScene/AttackBtn", "wait 0.5");
    }

    /// <summary>
    /// As many enemies reach the standing hero at once, three frames on; five end the run.
    /// </summary>
    protected static void Hit(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Foe("EnemyNormalManager", -4.96f, 1);
        }
        Do("wait 0.1");
    }

    /// <summary>
    /// The promo panels of the shop that show.
    /// </summary>
    protected static string[] Panels()
    {
        Transform remote = GameObject.Find("ShopPopup/Remote").transform;
        return Enumerable.Range(0, remote.childCount).Select(remote.GetChild).Where(t => t.gameObject.activeSelf).Select(t => t.gameObject.name).ToArray();
    }
}
