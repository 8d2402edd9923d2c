// Plays the game from typed commands, one a line; see README.md.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
// Invariant culture makes float.Parse read "0.5" with a dot on every machine. It also makes the
// "0.00" formats in the status line print a dot.
scenes.Start();
string line;
// The loop ends at the end of input, or once a script calls Application.Quit, which sets
// Host.quit.
while (!Host.quit && (line = Console.ReadLine()) != null)
{
    // A blank or all-space line splits to an empty array, so FirstOrDefault gives null and the
    // null case skips the line.
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    switch (words.FirstOrDefault())
    {
        case null:
            break;
        case "wait":
            // The status line is printed after the frames have run, so it shows the state the wait
            // left behind.
            scenes.Wait(float.Parse(words[1]));
            Console.WriteLine(Status());
            break;
        case "axis":
            // The value stays in Host.axes until the next axis command, so Input.GetAxis returns
            // it on every frame of later waits.
            Host.SetAxis(words[1], float.Parse(words[2]));
            break;
        case "press":
            Host.Press(words[1]);
            break;
        case "click":
            // Every value after the method name is parsed and boxed as a float. For example,
            // "click T M 0.5 1" looks on T for a public M taking two parameters and passes (0.5f,
            // 1f).
            Click(words[1], words[2], words.Skip(3).Select(w => (object)float.Parse(w)).ToArray());
            break;
        case "show":
            Show(words[1]);
            break;
        default:
            Console.WriteLine("unknown command " + words[0]);
            break;
    }
}

// Pigeons and subtitles appear only while their objects are active, since FindObjectsOfType skips
// inactive objects.
static string Status()
{
    string status = "time " + Time.time.ToString("0.00") + "  scene " + SceneManager.GetActiveScene().buildIndex + "  timeScale " + Time.timeScale
        + "  cursor " + (Cursor.visible ? "shown" : "hidden") + "  audio " + (AudioListener.pause ? "paused" : "on");
    foreach (pigeonMove pigeon in Object.FindObjectsOfType<pigeonMove>())
    {
        status += "  pigeon " + pigeon.transform.position;
    }
    foreach (subtitles subs in Object.FindObjectsOfType<subtitles>())
    {
        status += "  subtitles " + (subs.subsBox.activeSelf ? "shown" : "hidden") + " \"" + subs.subsBox.GetComponent<Text>().text + "\"";
    }
    return status;
}

// Calls a public method of a script in the loaded scene, as a menu's button or slider does.
static void Click(string type, string name, object[] values)
{
    // Matches the exact short type name, taking the first script found among active objects.
    MonoBehaviour script = Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(s => s.GetType().Name == type);
    // The method is picked by name and parameter count alone, so the first overload with that
    // count wins.
    MethodInfo method = script?.GetType().GetMethods().FirstOrDefault(m => m.Name == name && m.GetParameters().Length == values.Length);
    if (script == null)
    {
        Console.WriteLine("no " + type + " in this scene");
    }
    else if (method == null)
    {
        Console.WriteLine(type + " has no method " + name + " taking " + values.Length + " values");
    }
    else
    {
        method.Invoke(script, values);
    }
}

static void Show(string name)
{
    // Host.Find also finds inactive objects, unlike the search in Click.
    GameObject shown = Host.Find(name);
    if (shown == null)
    {
        Console.WriteLine("no object " + name + " in this scene");
        return;
    }
    Console.WriteLine(name + (shown.activeSelf ? " active" : " inactive") + " at " + shown.transform.position + " rotation " + shown.transform.eulerAngles);
    foreach (Component component in shown.GetComponents<Component>().Where(c => !(c is Transform)))
    {
        // Scripts are listed with each public field; built-in components give their own ToString.
        Console.WriteLine("  " + (component is MonoBehaviour
            ? component.GetType().Name + string.Concat(component.GetType().GetFields().Select(f => " " + f.Name + "=" + Describe(f.GetValue(component))))
            : component.ToString()));
    }
}

static string Describe(object value)
{
    // References to objects and components print as the object's name rather than the type.
    return value == null ? "none" : value is GameObject gameObject ? gameObject.name : value is Component component ? component.gameObject.name : value.ToString();
}
