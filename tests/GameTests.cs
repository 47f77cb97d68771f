using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class Own : SingletonMono<Own> { }
public class Made : SingletonMono<Made> { }

// One class, so the tests run one at a time on the stand-in engine's static state.
public class GameTests
{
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
        try { act(); } finally { Console.SetOut(was); }
        return output.ToString();
    }

    [Fact]
    public void LoadLevelBringsTheGameAfterOneSecond()
    {
        Program.Levels();
        Engine.Load("Load");
        Frames(50);
        Assert.Null(GameObject.Find("VEHICLE_SUV"));
        Frames(1);
        Assert.Null(GameObject.Find("Load"));
        GameObject.Find("Controller").SendMessage("OnAccel");
        Frames(10);
        Assert.True(GameObject.Find("VEHICLE_SUV").transform.position.z > 0);
    }
}
