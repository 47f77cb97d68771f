// The start: does the engine's part for the two levels that the scripts name, then runs frames and
// sends each typed line ("Controller OnAccel") to its object as the UI's button would.
using System;
using System.Threading;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Each entry builds its level's objects when Engine.Load calls it. The anchor is parented to
    /// the car at local (0, 3, -6). In this engine that offset is added to the car's position and
    /// does not turn with the car.
    /// </summary>
    public static void Levels()
    {
        Engine.levels["Load"] = () => new GameObject("Load").AddComponent<Load>();
        Engine.levels["Game"] = () =>
        {
            GameObject car = new GameObject("VEHICLE_SUV");
            car.AddComponent<Rigidbody>();
            car.AddComponent<Player>();
            GameObject anchor = new GameObject("CameraAnchor");
            anchor.ResetTransform(car);
            anchor.transform.localPosition = new Vector3(0, 3, -6);
            new GameObject("Main Camera").AddComponent<AutoCam>().Target = anchor;
            Pause pause = new GameObject("Pause").AddComponent<Pause>();
            pause.Hide();
            new GameObject("Controller").AddComponent<Controller>()._pause = pause;
            new GameObject("FPS").AddComponent<FPS>();
            new GameObject("GameScene").AddComponent<GameScene>();
        };
    }

    static void Main()
    {
        Levels();
        Engine.Load("Load");
        while (GameObject.Find("GameScene") == null) Run(1);
        Print();
        for (string line; !Engine.quit && (line = Console.ReadLine()) != null; )
        {
            // The line splits into at most two parts: "Controller OnAccel" gives the object and
            // the message. A one-word line sends that word to the object with the same name.
            string[] words = line.Split(' ', 2);
            GameObject go = GameObject.Find(words[0]);
            if (go == null) Console.WriteLine("no active object " + words[0]);
            else go.SendMessage(words[^1]);
            // 25 frames of 0.02 s give half a second of game time after each command.
            Run(25);
            Print();
        }
    }

    static void Run(int frames)
    {
        for (int i = 0; i < frames && !Engine.quit; i++) { Engine.Frame(); Thread.Sleep(20); }
    }

    static void Print()
    {
        Transform car = GameObject.Find("VEHICLE_SUV").transform;
        // Gives degrees from +z toward +x: forward (0, 0, 1) gives 0 and (1, 0, 0) gives 90.
        double heading = Math.Atan2(car.forward.x, car.forward.z) * 180 / Math.PI;
        Console.WriteLine($"car {car.position} heading {heading:F0} | camera {GameObject.Find("Main Camera").transform.position}"
            + $" | pause {(GameObject.Find("Pause") != null ? "shown" : "hidden")} | {string.Join(", ", Engine.labels)}");
    }
}
