using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads the game scene through the start's scene list in a fresh data folder and steps frames.
/// </summary>
public class GameFixture : IDisposable
{
    public readonly string dataDir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

    public GameFixture(int seed = 1)
    {
        Directory.CreateDirectory(dataDir);
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", dataDir);
        UnityEngine.Random.InitState(seed);
        Start();
    }

    public GameManager Game => GameManager.instance;

    public void Start()
    {
        Engine.Reset();
        Engine.RethrowExceptions = true;
        typeof(IAPManager).GetField("m_StoreController", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
        GameScenes.Register();
        Engine.LoadScene("game");
        Step(0.1f);
    }

    /// <summary>Quits as the player does and starts the game again on the same data folder.</summary>
    public void Restart()
    {
        Engine.SendApplicationQuit();
        Start();
    }

    public void Step(float seconds, float dt = 1f / 30f)
    {
        for (float t = 0; t < seconds; t += dt) Engine.Frame(dt);
    }

    public void Tap(params string[] args)
    {
        string result = Program.Tap(args);
        Assert.StartsWith("tapped", result);
        Engine.Frame(1f / 30f);
    }

    public T Find<T>(int index = 0) where T : Component => (T)Engine.FindAll(typeof(T))[index];

    public string Screen => string.Join("\n", Program.Screen());

    /// <summary>Taps the enemy until one dies and the next one stands.</summary>
    public void KillEnemy()
    {
        Enemy enemy = Game.currentEnemy;
        while (Game.currentEnemy == enemy) Tap("Enemy");
        Step(2.1f);
    }

    public void Dispose()
    {
        Engine.Reset();
        try { Directory.Delete(dataDir, true); } catch (IOException) { }
    }
}
