using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the start's commands on its scenes; returns what they printed.</summary>
public abstract class StartTests
{
    protected StartTests() => Program.Start();

    protected static string Run(params string[] commands)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            foreach (string command in commands)
                Program.Command(command);
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }

    protected static string Pref(string key) => PlayerPrefs.GetString(key, null);
}
