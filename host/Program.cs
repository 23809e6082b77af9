// The engine's part of the game, as Unity would play it: registers the two scenes, loads the menu and runs the
// frame loop as typed commands ask, one a line: press NAME, move X Y, wait S, look.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Start();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            Command(line);
        }
    }

    public static void Start()
    {
        Engine.quit = false;
        SceneManager.builders.Clear();
        SceneManager.builders.Add(MenuScene.Build);
        SceneManager.builders.Add(MapScene.Build);
        SceneManager.LoadScene(0);
        Engine.Step();
    }

    public static void Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case "press":
                Press(words[1]);
                break;
            case "move":
                ETCJoystick joystick = Find<ETCJoystick>();
                if (joystick != null)
                {
                    joystick.axisX.axisValue = float.Parse(words[1], CultureInfo.InvariantCulture);
                    joystick.axisY.axisValue = float.Parse(words[2], CultureInfo.InvariantCulture);
                }
                break;
            case "wait":
                for (double n = Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) / Engine.step); n > 0; n--)
                {
                    Engine.Step();
                }
                break;
            case "look":
                Look();
                break;
            default:
                Console.WriteLine("commands: press NAME, move X Y, wait S, look");
                break;
        }
    }

    public static T Find<T>() => Engine.All(true).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);

    // As a UI Button's OnClick: the first active behaviour that has the method, then one frame.
    static void Press(string name)
    {
        foreach (MonoBehaviour behaviour in Engine.All(true).SelectMany(o => o.GetComponents<MonoBehaviour>()))
        {
            MethodInfo button = behaviour.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes);
            if (button != null)
            {
                button.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
                Engine.Step();
                return;
            }
        }
        Console.WriteLine("no button " + name);
    }

    static void Look()
    {
        foreach (GameObject shown in Engine.All(true))
        {
            Vector3 p = shown.transform.position;
            string what = shown.GetComponent<SpriteRenderer>()?.sprite?.name ?? shown.GetComponent<Image>()?.sprite?.name ?? shown.GetComponent<Text>()?.text;
            Console.WriteLine(FormattableString.Invariant($"{shown.name} ({p.x:0.##}, {p.y:0.##}) {what}"));
        }
    }

    // A new object under parent at a local position, as a scene file places it.
    internal static Transform Make(string name, Transform parent, float x = 0f, float y = 0f, float z = 0f)
    {
        Transform made = new GameObject(name).transform;
        made.SetParent(parent);
        made.localPosition = new Vector3(x, y, z);
        return made;
    }
}
