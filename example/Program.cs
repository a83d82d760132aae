// The start: a console program that does the engine's part. It loads Main_Menu, as the game starts
// there, then carries out one command a line from standard input (see README.md).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    public static void Main()
    {
        // Builders are registered first because the frame run by Load looks the scene's builder up
        // by name.
        Scenes.Register();
        Engine.Load("Main_Menu");
        string line;
        // ReadLine gives null at end of input, which ends the program.
        while ((line = Console.ReadLine()) != null)
            Command(line);
    }

    public static void Command(string line)
    {
        // Splitting at the first space only lets the argument hold spaces, as in enter
        // Big_Door_close (1).
        var words = line.Trim().Split(' ', 2);
        var argument = words.Length > 1 ? words[1] : null;
        try
        {
            switch (words[0])
            {
                case "":
                    return;
                case "wait":
                    // Seconds become whole frames of Engine.step: wait 1 runs 50 frames.
                    Engine.Wait(double.Parse(argument, CultureInfo.InvariantCulture));
                    return;
                case "show":
                    if (argument == null)
                        ShowScene();
                    else
                        Show(Find(argument).transform, "");
                    return;
                case "enter":
                    // Sends OnTriggerEnter to every component of the named object, passing the
                    // Collider of the Player-tagged object.
                    Find(argument).SendMessage("OnTriggerEnter", GameObject.FindWithTag("Player").GetComponent<Collider>());
                    break;
                default:
                    Click(words[0].Split('.'), argument);
                    break;
            }
            // Other commands get one frame, so Invoke calls due at once and a requested scene load
            // happen before the next line is read.
            Engine.Wait(Engine.step);
        }
        catch (Exception e)
        {
            // Any failure, such as a missing object or a bad number, is printed and the loop goes
            // on.
            Console.WriteLine("cannot carry out \"" + line + "\": " + e.Message);
        }
    }

    static GameObject Find(string name)
    {
        // Only active objects are found, so an object under an inactive parent gives this error.
        return GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);
    }

    /// <summary>A button click: a public method of the active component of that type, or a field set.</summary>
    static void Click(string[] member, string argument)
    {
        // member is the command split at dots, Type.Member; the type is looked up by full name in
        // the assembly of Game_Manager.
        var type = typeof(Game_Manager).Assembly.GetType(member[0]) ?? throw new ArgumentException("no type " + member[0]);
        var component = Object.FindObjectsOfType(type).FirstOrDefault() ?? throw new ArgumentException("no active " + member[0]);
        var field = type.GetField(member[1]);
        if (field != null)
        {
            field.SetValue(component, Convert(argument, field.FieldType));
            return;
        }
        // GetMethod sees public methods only and throws if the name is overloaded; each parameter
        // is converted from the same argument.
        var method = type.GetMethod(member[1]) ?? throw new ArgumentException("no member " + member[1]);
        var arguments = method.GetParameters().Select(p => Convert(argument, p.ParameterType)).ToArray();
        try
        {
            method.Invoke(component, arguments);
        }
        catch (System.Reflection.TargetInvocationException e)
        {
            // An exception thrown inside the method is logged, not reported as a failed command,
            // and the frame after it still runs.
            Debug.LogError(e.InnerException);
        }
    }

    static object Convert(string argument, Type type)
    {
        // A Component-typed target gets that component from the active object named by the
        // argument.
        if (typeof(Component).IsAssignableFrom(type))
            return Find(argument).GetComponent(type);
        return System.Convert.ChangeType(argument, type, CultureInfo.InvariantCulture);
    }

    static void ShowScene()
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
        var canvas = GameObject.Find("Canvas");
        for (int i = 0; canvas != null && i < canvas.transform.childCount; i++)
            if (canvas.transform.GetChild(i).gameObject.activeSelf)
                Console.WriteLine("panel " + canvas.transform.GetChild(i).name);
        foreach (Text text in Object.FindObjectsOfType(typeof(Text)))
            Console.WriteLine("text " + text.name + ": " + text.text);
    }

    static void Show(Transform transform, string indent)
    {
        var go = transform.gameObject;
        // Skip(1) leaves out the Transform, always the first component.
        var components = string.Concat(go.GetComponents<Component>().Skip(1).Select(c => " " + Describe(c)));
        var place = transform.position.Equals(default(Vector3)) && transform.eulerAngles.Equals(default(Vector3)) ? ""
            : " at " + transform.position + " turned " + transform.eulerAngles;
        Console.WriteLine(indent + go.name + (go.activeSelf ? "" : " (inactive)") + place + components);
        for (int i = 0; i < transform.childCount; i++)
            Show(transform.GetChild(i), indent + "  ");
    }

    static string Describe(Component component)
    {
        var enabled = component is Behaviour behaviour ? behaviour.enabled
            : component is Collider collider ? collider.enabled
            : !(component is Renderer renderer) || renderer.enabled;
        var text = component.GetType().Name + (enabled ? "" : " (off)");
        if (component is AudioSource source && source.mute)
            text += " (muted)";
        return text;
    }
}
