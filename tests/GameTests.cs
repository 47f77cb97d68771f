using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>
/// Own is placed in the scene by hand. Made is only ever created by SingletonMono's Inst.
/// </summary>
public class Own : SingletonMono<Own> { }
public class Made : SingletonMono<Made> { }

// One class, so the tests run one at a time on the stand-in engine's static state.
public class GameTests
{
    /// <summary>
    /// Loads the Game level straight away, skipping the Load level and its wait. Loading first
    /// removes every object from earlier tests that was not kept.
    /// </summary>
    static void Game()
    {
        Program.Levels();
        Engine.Load("Game");
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Frame();
    }

    static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    /// <summary>
    /// Gives the squared distance, which is enough for comparisons. A limit of 0.001 means a
    /// distance under about 0.032.
    /// </summary>
    static float Gap(Vector3 a, Vector3 b)
    {
        Vector3 d = a - b;
        return d.x * d.x + d.y * d.y + d.z * d.z;
    }

    static string Output(Action act)
    {
        TextWriter was = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        // The finally block puts the console back even when act throws, so later tests still write
        // to it.
        try { act(); } finally { Console.SetOut(was); }
        return output.ToString();
    }

    [Fact]
    public void LoadLevelBringsTheGameAfterOneSecond()
    {
        Program.Levels();
        Engine.Load("Load");
        // One second at 0.02 s a frame is 50 frames. A level switch asked for during a frame
        // happens only at that frame's end, so the car exists after the 51st frame.
        Frames(50);
        Assert.Null(GameObject.Find("VEHICLE_SUV"));
        Frames(1);
        Assert.Null(GameObject.Find("Load"));
        GameObject.Find("Controller").SendMessage("OnAccel");
        Frames(10);
        Assert.True(GameObject.Find("VEHICLE_SUV").transform.position.z > 0);
    }

    [Fact]
    public void ButtonsPushAndTurnTheCar()
    {
        Game();
        Controller controller = Find<Controller>("Controller");
        Rigidbody body = Find<Rigidbody>("VEHICLE_SUV");
        controller.OnAccel();
        Frames(10);
        Assert.Equal(6f, body.velocity.z, 0.001f);
        controller.OnStopMove();
        Frames(10);
        // The stub Rigidbody has no drag, so the speed holds once the push stops.
        Assert.Equal(6f, body.velocity.z, 0.001f);
        controller.OnBack();
        Frames(10);
        // The backward push takes the speed from 6 down to -1.2 over 10 frames.
        Assert.Equal(-1.2f, body.velocity.z, 0.001f);
        controller.OnStopMove();
        controller.OnLeft();
        Frames(10);
        Assert.Equal(-5f, body.turnRate, 0.001f);
        // A negative turn rate turns left, moving forward toward -x.
        Assert.True(body.transform.forward.x < 0);
        controller.OnStopDir();
        Frames(10);
        Assert.Equal(-5f, body.turnRate, 0.001f);
        controller.OnRight();
        Frames(20);
        // Twenty frames of the right button take the turn rate from -5 through 0 to +5.
        Assert.Equal(5f, body.turnRate, 0.001f);
        GameObject loose = new GameObject("Loose");
        loose.AddComponent<Controller>();
        // A Controller made outside the level gets every button. The test only needs each one to
        // pass without throwing.
        foreach (string button in new[] { "OnLeft", "OnRight", "OnAccel", "OnBack", "OnStopDir", "OnStopMove" })
            loose.SendMessage(button);
    }

    [Fact]
    public void CameraFollowsItsTarget1Point5SecondsAfterTheOpeningAd()
    {
        Game();
        Transform camera = GameObject.Find("Main Camera").transform;
        Transform anchor = GameObject.Find("CameraAnchor").transform;
        Vector3 start = camera.position;
        // 1.5 s is 75 frames. Through frame 76 the camera stays at its start, and it closes on the
        // anchor from the next frame.
        Assert.Contains("ad shown", Output(() => Frames(76)));
        Assert.Equal(start, camera.position);
        Frames(1);
        Assert.True(Gap(camera.position, anchor.position) < Gap(start, anchor.position));
        Frames(300);
        Assert.True(Gap(camera.position, anchor.position) < 0.001f);
    }

    [Fact]
    public void PauseShowsHidesAndExitsAfterTheAd()
    {
        Game();
        Controller controller = Find<Controller>("Controller");
        Pause pause = controller._pause;
        // A Controller with no pause of its own leaves the level's hidden pause alone.
        new GameObject("Loose").AddComponent<Controller>().OnPause();
        Assert.Null(GameObject.Find("Pause"));
        controller.OnPause();
        Assert.NotNull(GameObject.Find("Pause"));
        pause.OnContinue();
        Assert.Null(GameObject.Find("Pause"));
        try
        {
            Assert.False(Engine.quit);
            Assert.Contains("ad shown", Output(pause.OnExit));
            Assert.True(Engine.quit);
            // Application.Quit sends OnApplicationQuit to every object. After that, Inst gives
            // null.
            Assert.Null(SingletonMono<UniAdsMgr>.Inst);
        }
        finally
        {
            // Clears the singleton's private quitting flag and Engine.quit, without which Inst
            // would stay null and frames would be skipped in later tests.
            typeof(SingletonMono<UniAdsMgr>).GetField("applicationIsQuitting", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            Engine.quit = false;
        }
    }

    [Fact]
    public void DonationShowsAnAd()
    {
        Game();
        Assert.Contains("ad shown", Output(Find<Controller>("Controller").OnDonation));
    }

    [Fact]
    public void FpsShowsZeroUntilTheFirstIntervalEndsThenTheAverage()
    {
        Game();
        Stopwatch clock = Stopwatch.StartNew();
        int frames = 1;
        Frames(1);
        Assert.Equal("FPS : 0.00", Assert.Single(Engine.labels));
        // frames counts every Engine.Frame call, including the first, until the label leaves zero.
        // Each iteration sleeps 300 ms, so more than a second of real time passes.
        for (; Engine.labels[0] == "FPS : 0.00"; frames++)
        {
            Thread.Sleep(300);
            Engine.Frame();
        }
        Assert.True(clock.Elapsed.TotalSeconds > 1);
        // Substring(6) skips "FPS : ". The shown rate must match frames over real elapsed seconds
        // within 0.2.
        Assert.Equal(frames / clock.Elapsed.TotalSeconds, double.Parse(Engine.labels[0].Substring(6)), 0.2);
    }

    [Fact]
    public void AdCallsBackFailedWhenNotReadyElseShowsAndFinishes()
    {
        UniAdsMgr ads = SingletonMono<UniAdsMgr>.Inst;
        ShowResult result = ShowResult.Skipped;
        // result starts at Skipped, so a callback of Failed is visible. When not ready, nothing is
        // printed.
        Advertisement.isInitialized = false;
        Assert.Equal("", Output(() => ads.Play(r => result = r)));
        Assert.Equal(ShowResult.Failed, result);
        Advertisement.isInitialized = true;
        Assert.Contains("ad shown", Output(() => ads.Play(r => result = r)));
        Assert.Equal(ShowResult.Finished, result);
    }

    [Fact]
    public void SingletonTakesTheLevelsOwnElseMakesOneThatLoadsKeep()
    {
        Game();
        Own own = new GameObject("Own").AddComponent<Own>();
        Assert.Same(own, SingletonMono<Own>.Inst);
        // No Made exists, so Inst creates the object "MadeST". It survives Engine.Load, which
        // removes only objects not kept by DontDestroyOnLoad.
        Made made = SingletonMono<Made>.Inst;
        Engine.Load("Game");
        Assert.Same(made, Find<Made>("MadeST"));
        Assert.Same(made, SingletonMono<Made>.Inst);
    }

    [Fact]
    public void GameObjectExPlacesFindsAndGets()
    {
        Game();
        GameObject parent = new GameObject("Parent") { layer = 5 };
        GameObject child = new GameObject("Child");
        GameObject grandchild = new GameObject("Grandchild");
        parent.transform.position = new Vector3(1, 2, 3);
        child.transform.position = new Vector3(7, 8, 9);
        child.transform.localScale = Vector3.zero;
        // ResetTransform with a parent puts the child at the parent's position with scale one and
        // copies the parent's layer.
        child.ResetTransform(parent);
        Assert.Equal(new Vector3(1, 2, 3), child.transform.position);
        Assert.Equal(Vector3.one, child.transform.localScale);
        Assert.Equal(5, child.layer);
        grandchild.transform.parent = child.transform;
        grandchild.transform.localPosition = new Vector3(4, 4, 4);
        grandchild.transform.forward = new Vector3(1, 0, 0);
        // With no argument the object keeps its parent. Its local offset is cleared, putting it at
        // the child's (1, 2, 3), and it faces +z again.
        grandchild.ResetTransform();
        Assert.Equal(new Vector3(1, 2, 3), grandchild.transform.position);
        Assert.Equal(new Vector3(0, 0, 1), grandchild.transform.forward);

        Assert.Same(child, parent.FindChild("Child"));
        Assert.Same(grandchild, parent.FindChild("Child/Grandchild"));
        // FindChild looks only at direct children unless given a path.
        Assert.Null(parent.FindChild("Grandchild"));

        Rigidbody own = parent.AddComponent<Rigidbody>();
        Rigidbody childs = child.AddComponent<Rigidbody>();
        Assert.Same(own, parent.Get<Rigidbody>());
        Assert.Same(childs, parent.Get<Rigidbody>("Child"));
        Assert.Null(parent.Get<Rigidbody>("Missing"));
        // Grandchild has no Rigidbody, so this gives null just as a missing child does.
        Assert.Null(parent.Get<Rigidbody>("Child/Grandchild"));
    }
}
