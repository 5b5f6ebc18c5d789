/*
 * The player: builds the scenes, loads the main menu and runs the commands read from standard input.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        EngineHost.LoadScene("MainMenu");
        string line;
        while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            try
            {
                Run(line);
            }
            catch (Exception e)
            {
                // An error is reported and the player goes on, as the engine does.
                Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message);
            }
        }
    }

    /// <summary>Runs one command line (see the README).</summary>
    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        string rest = line.Trim().Substring(words[0].Length).Trim();
        float value;
        switch (words[0])
        {
            case "show":
                Console.WriteLine(EngineHost.View());
                return;
            case "wait":
                if (Number(rest, out value)) EngineHost.Wait(value);
                else Console.WriteLine("usage: wait <seconds>");
                return;
            case "type":
                if (!EngineHost.Type(rest)) Console.WriteLine("no active input field");
                return;
            case "click":
                if (EngineHost.Click(rest)) EngineHost.Wait(0.5f);
                else Console.WriteLine("no active object named " + rest);
                return;
            case "axis":
                if (words.Length == 3 && Number(words[2], out value))
                {
                    EngineHost.SetAxis(words[1], value);
                    EngineHost.Wait(0.5f);
                }
                else Console.WriteLine("usage: axis <name> <value>");
                return;
        }
        // Otherwise: key names pressed together for one frame, then half a second of frames.
        List<KeyCode> keys = new List<KeyCode>();
        foreach (string word in words)
        {
            KeyCode key;
            if (!char.IsLetter(word[0]) || !Enum.TryParse(word, true, out key))
            {
                Console.WriteLine("unknown command or key: " + word);
                return;
            }
            keys.Add(key);
        }
        EngineHost.Press(keys.ToArray());
        EngineHost.Wait(0.5f);
    }

    static bool Number(string text, out float value)
    {
        return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
    }
}
