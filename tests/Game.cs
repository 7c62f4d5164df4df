using System;
using System.IO;
using System.Linq;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Plays the game through the host with the save files in a new folder.
static class Game
{
    public static string Dir;
    static readonly string[] Start = { "click New", "wait 3", "Intro OnPlay", "wait 1" };

    static void Fresh()
    {
        Dir = Directory.CreateTempSubdirectory("office").FullName;
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Dir);
    }

    public static string Run(params string[] actions)
    {
        Fresh();
        return Host.Run(actions);
    }

    // A new game, into the office, then the actions.
    public static string Play(params string[] actions) => Run(Start.Concat(actions).ToArray());

    // A save with stats "approval score health stress day" at the time given.
    public static void Save(string stats, DateTime time)
    {
        Fresh();
        File.WriteAllLines(Path.Combine(Dir, "Stats"), stats.Split(' '));
        File.WriteAllText(Path.Combine(Dir, "CurrentTime"), time.ToBinary().ToString());
    }

    // Continues that save, then the actions.
    public static string Continue(string stats, DateTime time, params string[] actions)
    {
        Save(stats, time);
        return Host.Run(new[] { "click Continue" }.Concat(actions).ToArray());
    }

    public static string Saved(string name) => Path.Combine(Dir, name);
    public static string[] Stats => File.ReadAllLines(Saved("Stats"));
    public static DateTime SavedTime => DateTime.FromBinary(long.Parse(File.ReadAllText(Saved("CurrentTime"))));
    public static int Count(string output, string line) => output.Split('\n').Count(l => l == line);

    // Whether the lines come in this order.
    public static bool InOrder(string output, params string[] lines)
    {
        int at = 0;
        foreach (string line in lines)
        {
            at = output.IndexOf(line, at);
            if (at < 0) return false;
            at += line.Length;
        }
        return true;
    }
}
