using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the level as a new run of the game would, and plays it through the example's commands.</summary>
public abstract class Game : IDisposable
{
    protected readonly string prefsFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    readonly StringWriter printed = new StringWriter();

    static readonly (FieldInfo field, object value)[] initialStatics = typeof(Monkey_script).Assembly.GetTypes()
        .SelectMany(type => type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(field => !field.IsLiteral && !field.IsInitOnly)
        .Select(field => (field, field.GetValue(null))).ToArray();

    protected Game()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS", prefsFile);
        Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
        Console.SetOut(printed);
        // A new run: the scripts' statics go back to the values they had before the first level load.
        foreach ((FieldInfo field, object value) in initialStatics)
            field.SetValue(null, value);
        Open();
    }

    public void Dispose() => File.Delete(prefsFile);

    /// <summary>Loads the level as the example does, and draws its first frame.</summary>
    protected static void Open()
    {
        JungleLevel1.Load();
        Do("frames 1");
    }

    protected static string Do(string command) => Program.Run(command);

    protected static void Play() => Do("click START");

    protected static bool Drawn(string kind, string text) => GUI.items.Any(item => item.kind == kind && item.text == text);

    protected static GameObject Obj(string name) => Engine.Find(name);

    protected static T Get<T>(string name) where T : Component => Engine.Find(name).GetComponent<T>();

    /// <summary>How many times a line with this text was printed.</summary>
    protected int Printed(string text) => printed.ToString().Split('\n').Count(line => line.Contains(text));

    protected static string[] Prefs(string file) => File.Exists(file) ? File.ReadAllLines(file) : new string[0];
}
