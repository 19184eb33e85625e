using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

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

    /// <summary>Tips already seen, for a run that is not about them.</summary>
    public Session TipsSkipped()
    {
        for (int i = 0; i < 19; i++) Stored("skipTip" + i, "true");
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

    /// <summary>Plays the commands in this process, after Start.</summary>
    public Session Do(params string[] commands)
    {
        Program.Play(new StringReader(string.Join("\n", commands)));
        return this;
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
