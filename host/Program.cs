// The host: Unity's part in starting the game, and no more. It makes GameRoot with Launcher,
// then reads commands from standard input and runs game time only when told (see README).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

new GameObject("GameRoot").AddComponent<Launcher>();
string line;
// Input ends at end of stream or at a line reading quit, with surrounding spaces allowed. Any
// other line, blank ones included, goes to Run.
while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    try
    {
        // Words split on whitespace, but a double-quoted run stays one word and loses its quotes:
        // show "A B" gives the words show and A B.
        Run(Regex.Matches(line, "\"[^\"]*\"|\\S+").Select(m => m.Value.Trim('"')).ToArray());
    }
    catch (Exception e)
    {
        // An exception from one command is printed, and reading goes on with the next line.
        Console.WriteLine("error: " + e.Message);
    }
}
Engine.Quit();

static void Run(string[] words)
{
    if (words.Length == 0)
        return;
    if (words[0] == "wait")
    {
        // Time advances in fixed 1/60 s frames: wait 0.5 runs Math.Round(30) = 30 frames, and wait
        // 0.01 rounds 0.6 up to one frame.
        for (int i = 0; i < Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) * 60); i++)
            Engine.Frame(1 / 60f);
        return;
    }
    if (words[0] == "show")
    {
        foreach (Transform root in words.Length > 1 ? new[] { GameObject.Find(words[1]).transform } : Engine.roots.ToArray())
            Show(root, "");
        return;
    }

    // <path> <Component> [<member> [<value>...]]
    GameObject go = GameObject.Find(words[0]);
    // The component type is the first type in Launcher's assembly with that short name.
    Type type = typeof(Launcher).Assembly.GetTypes().First(t => t.Name == words[1]);
    Component component = go.GetComponent(type);
    if (words.Length == 2)
    {
        Console.WriteLine(type.Name + " on " + words[0]);
        return;
    }
    const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    // A method with that name takes precedence over a field with the same name.
    MethodInfo method = type.GetMethod(words[2], flags);
    if (method != null)
    {
        // Calling a method stands for pressing, so the call is refused while the object is
        // inactive in its hierarchy.
        if (!go.activeInHierarchy)
        {
            Console.WriteLine(words[0] + " is hidden: it can't be pressed");
            return;
        }
        // Parameter i is read from words[3 + i] and converted through Value.
        object[] args = method.GetParameters().Select((p, i) => Value(p.ParameterType, words[3 + i])).ToArray();
        // DoNotWrapExceptions lets the method's own exception and message reach the catch, rather
        // than a TargetInvocationException.
        object result = method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
        Console.WriteLine(words[2] + (result == null ? "" : ": " + result));
        return;
    }
    FieldInfo field = type.GetField(words[2], flags);
    // A fourth word sets the field before it is read back and printed.
    if (words.Length > 3)
        field.SetValue(component, Value(field.FieldType, words[3]));
    Console.WriteLine(words[2] + " = " + field.GetValue(component));
}

// A number or a word, or an object's path: then that object's component of the type.
static object Value(Type type, string word)
{
    if (typeof(Component).IsAssignableFrom(type))
        return GameObject.Find(word).GetComponent(type);
    if (type == typeof(GameObject))
        return GameObject.Find(word);
    return Convert.ChangeType(word, type, CultureInfo.InvariantCulture);
}

static void Show(Transform t, string indent)
{
    GameObject go = t.gameObject;
    // Text components add their text in quotes and Image components add their fill amount; other
    // components add nothing.
    string text = string.Join("", go.components.Select(c => c is Text txt ? " \"" + txt.text + "\"" : c is Image img ? " fill=" + img.fillAmount : ""));
    Console.WriteLine(indent + go.name + (go.activeSelf ? "" : " (inactive)") + text);
    foreach (Transform child in t.children)
        Show(child, indent + "  ");
}
