using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// The start: does the engine's part for the level. It loads JungleLevel1, then reads commands from standard
/// input, one a line, and after each prints the GUI items drawn in the last frame.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // LANG picks the scripts' help text only; the figures print as the engine prints them, in every language.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        JungleLevel1.Load();
        // The first frame draws the menu that the level opens on.
        Console.Write(Run("frames 1"));
        string line;
        while ((line = Console.ReadLine()) != null)
            Console.Write(Run(line));
    }

    /// <summary>Carries out one command and returns what it prints.</summary>
    public static string Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return "";
        string report;
        try
        {
            report = words[0] switch
            {
                "frames" when words.Length == 2 => Frames(Number(words[1])),
                "touch" when words.Length == 4 => Touch(Number(words[1]), Number(words[2]), Number(words[3])),
                "click" when words.Length >= 2 => Click(line.Substring(line.IndexOf("click") + 6).Trim()),
                "enter" or "exit" or "hit" when words.Length == 3 => Contact(words[0], words[1], words[2]),
                "send" when words.Length == 3 => Send(words[1], words[2]),
                "show" when words.Length == 2 => Show(words[1]),
                _ => "unknown command: " + line + "\n",
            };
        }
        catch (Exception e) when (e is FormatException || e is OverflowException)
        {
            report = "not a whole number in: " + line + "\n";
        }
        return report + Drawn();
    }

    static int Number(string word) => int.Parse(word, CultureInfo.InvariantCulture);

    static string Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Engine.Frame();
        return "";
    }

    /// <summary>Holds a touch at a screen point (origin bottom left) for a number of frames.</summary>
    static string Touch(int x, int y, int count)
    {
        Input.touches = new[] { new UnityEngine.Touch { position = new Vector2(x, y) } };
        Frames(count);
        Input.touches = new UnityEngine.Touch[0];
        return "";
    }

    /// <summary>Clicks, in the next frame, the middle of the button last drawn with that text.</summary>
    static string Click(string text)
    {
        var buttons = GUI.items.Where(item => item.kind == "Button" && item.text == text).ToArray();
        if (buttons.Length == 0)
            return "no button drawn: " + text + "\n";
        Rect rect = buttons[buttons.Length - 1].rect;
        GUI.click = new Vector2(rect.x + rect.width / 2, rect.y + rect.height / 2);
        return Frames(1);
    }

    static string Contact(string kind, string nameA, string nameB)
    {
        GameObject a = Engine.Find(nameA), b = Engine.Find(nameB);
        if (a == null || b == null)
            return "no object: " + (a == null ? nameA : nameB) + "\n";
        Action<Collider2D, Collider2D> contact = kind == "enter" ? Engine.Enter : kind == "exit" ? Engine.Exit : Engine.Collide;
        contact(a.GetComponent<Collider2D>(), b.GetComponent<Collider2D>());
        return "";
    }

    /// <summary>A scene or animation event.</summary>
    static string Send(string name, string method)
    {
        GameObject target = Engine.Find(name);
        if (target == null)
            return "no object: " + name + "\n";
        target.SendMessage(method);
        return "";
    }

    static string Show(string name)
    {
        GameObject o = Engine.Find(name);
        if (o == null)
            return "no object: " + name + "\n";
        Transform t = o.transform;
        var text = new StringBuilder($"{o.name}: active {o.activeSelf}, position {t.position}, rotation {t.rotation.eulerAngles.z:0.##}, scale {t.localScale}\n");
        if (o.GetComponent<Rigidbody2D>() is Rigidbody2D body)
            text.Append($"  body: velocity {body.velocity}, kinematic {body.isKinematic}\n");
        if (o.GetComponent<HingeJoint2D>() is HingeJoint2D joint)
            text.Append($"  joint: enabled {joint.enabled}, motor {joint.useMotor}, connected {joint.connectedBody?.name ?? "none"}\n");
        if (o.GetComponent<Collider2D>() is Collider2D collider)
            text.Append($"  collider: enabled {collider.enabled}\n");
        foreach (Renderer renderer in o.GetComponentsInChildren<Renderer>())
            text.Append($"  renderer of {renderer.name}: enabled {renderer.enabled}\n");
        if (o.GetComponent<Animator>() is Animator animator)
            text.Append($"  animator: speed {animator.speed:0.##}\n");
        return text.ToString();
    }

    static string Drawn()
    {
        var text = new StringBuilder($"-- frame {Engine.frameCount}, drawn:\n");
        foreach (var item in GUI.items)
            text.Append($"  {item.kind} \"{item.text}\" {item.rect}\n");
        return text.ToString();
    }
}
