using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the level as a new run of the game would, and plays it through the example's commands.</summary>
public abstract class Game
{
    protected readonly string prefsFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

    static readonly (FieldInfo field, object value)[] initialStatics = typeof(Monkey_script).Assembly.GetTypes()
        .SelectMany(type => type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(field => !field.IsLiteral && !field.IsInitOnly)
        .Select(field => (field, field.GetValue(null))).ToArray();

    protected Game()
    {
        System.Environment.SetEnvironmentVariable("PLAYERPREFS", prefsFile);
        // A new run: the scripts' statics go back to the values they had before the first level load.
        foreach ((FieldInfo field, object value) in initialStatics)
            field.SetValue(null, value);
        JungleLevel1.Load();
        Do("frames 1");
    }

    protected static string Do(string command) => Program.Run(command);

    protected static bool Drawn(string kind, string text) => GUI.items.Any(item => item.kind == kind && item.text == text);
}
