/*
 * Base class that gives each test a fresh start and helpers to read scene state back. Parallel
 * runs are disabled because tests share static flags, PlayerPrefs and Console.Out.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the start's commands on its scenes; returns what they printed.</summary>
public abstract class StartTests
{
    protected StartTests()
    {
        // Ends any ad left showing and clears static flags that outlive a test before starting
        // again.
        if (Advertisement.isShowing) Advertisement.End(ShowResult.Skipped);
        GalleryScene.Kupi = GalleryScene.Pobeda = false;
        PodesiScenu.SetPhoneImage = PostaviIzGalerije.phoneImage = Puzzle.madeMove = false;
        AppStore.answersPaid = false;
        Program.Start();
    }

    protected static string Run(params string[] commands)
    {
        // Captures Console output for the commands only; the finally restores the writer even when
        // a command throws.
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

    /// <summary>
    /// Returns null when the key is absent, which the tests assert.
    /// </summary>
    protected static string Pref(string key) => PlayerPrefs.GetString(key, null);

    protected static Renderer Renderer(string name) => GameObject.Find(name).GetComponent<Renderer>();

    /// <summary>
    /// Null when the material has no texture.
    /// </summary>
    protected static string Texture(string name) => Renderer(name).material.mainTexture?.name;

    /// <summary>A 10x5 PNG, as the phone's gallery hands it on.</summary>
    protected static string PhonePicture => Path.Combine(AppContext.BaseDirectory, "phone.png");
}
