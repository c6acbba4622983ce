using System;
using UnityEngine;

//dotnet run --project host [SCENE]: one command a line on standard input, the screen after each
public static class Program
{
    public static void Main(string[] args)
    {
        Host.start(args.Length > 0 ? args[0] : "MainMenu");
        Console.Write(Host.screen());
        string line;
        while (!Application.hasQuit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Console.Write(Host.command(line));
        }
        // The end of input closes the window.
        if (!Application.hasQuit)
        {
            Application.Quit();
        }
    }
}
