/*
 * Sets up shared static state for each test (a new temp preferences file, the quit flag, the
 * platform and the time scale) and offers helpers that load scenes, step frames, find and move
 * named objects and capture console text. Because this state is static, the assembly runs its
 * tests one at a time.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test as the game starts: fresh saved values, the play host's scenes, no input.
/// </summary>
public class GameTest
{
    /// <summary>
    /// Each test instance gets a new file, and tests reopen this path to read saved values back.
    /// </summary>
    protected readonly string prefs = Path.GetTempFileName();

    public GameTest()
    {
        PlayerPrefs.Open(prefs);
        Application.quit = false;
        Application.platform = RuntimePlatform.LinuxPlayer;
        Time.timeScale = 1;
        Program.Scenes();
    }

    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Run(1);
    }

    protected static void Run(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame();
        }
    }

    protected static GameObject Find(string name)
    {
        return SceneManager.objects.Find(gameObject => gameObject.name == name);
    }

    protected static void Move(string name, float x, float y)
    {
        Find(name).transform.position = new Vector3(x, y, 0);
    }

    protected static string Output(Action act)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            act();
        }
        finally
        {
            // This is restored in finally, so an action that throws cannot leave Console
            // redirected.
            Console.SetOut(console);
        }
        return output.ToString();
    }
}
