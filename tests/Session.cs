using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using StandIn;
using UnityEngine;

/// <summary>
/// A run of the example as a player makes it: the commands piped to `dotnet Example.dll`, with a
/// PlayerPrefs file of its own that outlives the run, so a second run sees what the first stored.
/// </summary>
sealed class Session
{
    public readonly string PrefsFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
    public string Output = "";
    public string Errors = "";

    public Session Stored(string key, int value)
    {
        File.AppendAllText(PrefsFile, "i\t" + key + "\t" + value + "\n");
        return this;
    }

    public Session Stored(string key, string value)
    {
        File.AppendAllText(PrefsFile, "s\t" + key + "\t" + value + "\n");
        return this;
    }

    /// <summary>Tips already seen, for a run that is not about them (but the tips named).</summary>
    public Session TipsSkipped(params int[] shown)
    {
        for (int i = 0; i < 19; i++)
            if (!shown.Contains(i)) Stored("skipTip" + i, "true");
        return this;
    }

    public Session Play(params string[] commands)
    {
        var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Example.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            UseShellExecute = false,
        };
        start.Environment["PLAYER_PREFS"] = PrefsFile;
        using (Process run = Process.Start(start))
        {
            var errors = run.StandardError.ReadToEndAsync();
            run.StandardInput.Write(string.Join("\n", commands) + "\n");
            run.StandardInput.Close();
            Output = run.StandardOutput.ReadToEnd();
            Errors = errors.Result;
            run.WaitForExit();
        }
        return this;
    }

    /// <summary>Starts the example's scenes in this process, on this session's PlayerPrefs file;
    /// the test then drives StandIn.Host itself.</summary>
    public Session Start()
    {
        Environment.SetEnvironmentVariable("PLAYER_PREFS", PrefsFile);
        // What a new process starts with and the game itself never sets back.
        MainMenu.isLazyModeUnlock = false;
        MainMenu.showTipsWindowDefault = MainMenu.showTipsWindowPowerUp = false;
        MainMenu.doShowConfirmRestartDialog = MainMenu.doShowConfirmMenuDialog = false;
        Program.Start();
        return this;
    }

    /// <summary>Starts in this process and opens a round of the mode's menu button.</summary>
    public Session StartRound(string mode = "NewGame")
    {
        return Start().Do("click " + mode, "wait 1");
    }

    /// <summary>Plays the commands in this process, after Start.</summary>
    public Session Do(params string[] commands)
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            Program.Play(new StringReader(string.Join("\n", commands)));
        }
        finally
        {
            Console.SetOut(console);
            Output += output;
        }
        return this;
    }

    /// <summary>Taps the object where it is on screen, in this process.</summary>
    public Session Tap(GameObject target)
    {
        Vector3 p = Camera.main.WorldToScreenPoint(target.transform.position);
        return Do(string.Format(System.Globalization.CultureInfo.InvariantCulture, "tap {0} {1}", p.x, p.y));
    }

    /// <summary>What each `screen` command listed, in order.</summary>
    public List<string[]> Screens
    {
        get
        {
            return Output.Split("== screen ==\n").Skip(1)
                .Select(block => block.Split('\n', StringSplitOptions.RemoveEmptyEntries)).ToList();
        }
    }

    public string[] LastScreen
    {
        get { return Screens.Last(); }
    }

    /// <summary>The value the game saved under that key, or null.</summary>
    public string Saved(string key)
    {
        if (!File.Exists(PrefsFile)) return null;
        return File.ReadAllLines(PrefsFile).Select(l => l.Split('\t')).Where(p => p.Length == 3 && p[1] == key)
            .Select(p => p[2]).LastOrDefault();
    }
}

/// <summary>The board of a round started in this process.</summary>
static class Board
{
    /// <summary>A cell of that type in play, away from the top and bottom rows.</summary>
    public static GameObject Cell(string name)
    {
        return UnityEngine.Object.FindObjectsOfType<Group>().Select(g => g.gameObject)
            .First(g => g.name == name && g.transform.position.y < 3f && g.transform.position.y > -3f);
    }


    /// <summary>Moves the boost bar to that value, as the bar's own formula will keep it.</summary>
    public static void Bar(float value)
    {
        MainMenu.boost += MainMenu.GetBarDisplay() - value;
        MainMenu.SetBarDisplay(value);
    }
}
