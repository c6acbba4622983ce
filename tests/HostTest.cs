using System;
using System.IO;
using UnityEngine;

//Starts each test on a fresh run: a new save folder, empty preferences, no game loaded, output kept
public abstract class HostTest : IDisposable
{
    private TextWriter console = Console.Out;
    protected StringWriter output = new StringWriter();

    protected HostTest()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        Application.hasQuit = false;
        PlayerPrefs.DeleteAll();
        Game.current = null;
        UnityEngine.Random.InitState(7);
        Console.SetOut(output);
    }

    //Runs the commands as typed at the host and returns the last screen
    protected string run(params string[] commands)
    {
        string screen = Host.screen();
        foreach (string command in commands)
        {
            screen = Host.command(command);
        }
        return screen;
    }

    //Starts the level on the first seed whose rows suit the test
    protected void startLevel(string level, Func<bool> suits)
    {
        for (int seed = 1; ; seed++)
        {
            UnityEngine.Random.InitState(seed);
            Host.start(level);
            if (suits())
            {
                return;
            }
        }
    }

    protected static T find<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectsOfType<T>()[0];
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }
}
