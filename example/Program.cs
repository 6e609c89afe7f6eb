// The host runner: does the engine's part that Unity would. It loads the scenes from Scenes.cs,
// runs the frames and passes on clicks and keys typed one per line: click NAME, key Escape,
// wait SECONDS.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

Engine.Layout = Scenes.Build;
Engine.Load("Loading");
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length != 2 || !Run(words[0], words[1]))
    {
        Console.WriteLine("unknown: " + line);
        continue;
    }
    var shown = Engine.objects.Where(o => o.activeSelf).Select(o =>
        o.GetComponent<Text>() is Text text && text.text != "" ? o.name + " [" + text.text + "]" : o.name);
    Console.WriteLine(Engine.scene + " timeScale=" + Time.timeScale + ": " + string.Join(", ", shown));
}

static bool Run(string command, string argument)
{
    if (command == "click") return Click(argument);
    if (command == "key" && Enum.TryParse(argument, out KeyCode key))
    {
        Input.Press(key);
        Engine.Wait(0.04f);
        return true;
    }
    if (command != "wait" || !float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        return false;
    Engine.Wait(seconds);
    return true;
}

// A button's click: the public method of that name on the scene's script that has it.
static bool Click(string name)
{
    foreach (MonoBehaviour script in Engine.Behaviours())
    {
        MethodInfo method = script.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes);
        if (method == null) continue;
        method.Invoke(script, null);
        return true;
    }
    return false;
}
