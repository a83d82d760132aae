using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the example as a player would: its scenes, its commands, what it prints.</summary>
static class Play
{
    /// <summary>A first launch on a new device, then a later launch, as the game starts there.</summary>
    public static void Launch()
    {
        PlayerPrefs.DeleteAll();
        Scenes.Register();
        Engine.Load("Main_Menu");
        Engine.Load("Main_Menu");
    }

    public static void Level(int level)
    {
        Do("MainMenuController.SetActiveLevelNumberPref " + level);
    }

    /// <summary>Carries out the commands and returns what they print; a script error fails the test.</summary>
    public static string Do(params string[] commands)
    {
        var (output, errors) = (new StringWriter(), new StringWriter());
        var (stdout, stderr) = (Console.Out, Console.Error);
        Console.SetOut(output);
        Console.SetError(errors);
        try
        {
            foreach (var command in commands)
                Program.Command(command);
        }
        finally
        {
            Console.SetOut(stdout);
            Console.SetError(stderr);
        }
        Assert.DoesNotContain("Exception", errors.ToString());
        Assert.DoesNotContain("cannot carry out", output.ToString());
        return output.ToString();
    }

    public static string Text(string name)
    {
        return GameObject.Find(name).GetComponent<Text>().text;
    }

    public static bool Active(string name)
    {
        return GameObject.Find(name) != null;
    }
}
