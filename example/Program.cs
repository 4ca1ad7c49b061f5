/*
 * Main builds the scene once, then treats each line of standard input as a command whose first
 * word picks a branch in Run. Any exception a command raises is printed as an error line, and
 * reading goes on until input ends. Click finds a component method by name and argument count
 * through reflection, converts each word with Argument, invokes the method and then calls
 * Host.DestroyPending. Show prints an object and its whole subtree, adding details from any Text,
 * Image, Button or SkeletonAnimation on each node.
 */
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays Unity's part: builds the scene, then reads one command a line from standard input.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scene.Build();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Empty entries are dropped, so repeated spaces make no empty words; a blank line
            // gives zero words and is skipped below.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            try
            {
                if (words.Length > 0) Run(words);
            }
            catch (Exception e)
            {
                // Missing words (an index past the array), bad numbers and errors from an invoked
                // method all land here. The last arrive wrapped in TargetInvocationException,
                // whose message is generic.
                Console.WriteLine("error: " + e.Message);
            }
        }
    }

    static void Run(string[] words)
    {
        switch (words[0])
        {
            case "click":
                // words[3..] is every word after the method name; it is empty when none follow,
                // which selects a method with no parameters.
                Click(Find(words[1]), words[2], words[3..]);
                break;
            case "frames":
                // For example, "frames 3" calls Host.Frame three times; zero or a negative count
                // calls it not at all.
                for (int i = int.Parse(words[1]); i > 0; i--) Host.Frame();
                break;
            case "active":
                Find(words[1]).SetActive(bool.Parse(words[2]));
                break;
            case "prefs":
                // With a value, the int is stored first, so the printout echoes it; without one,
                // GetInt gives the stored value or 0 for an unknown key.
                if (words.Length > 2) PlayerPrefs.SetInt(words[1], int.Parse(words[2]));
                Console.WriteLine(words[1] + " = " + PlayerPrefs.GetInt(words[1]));
                break;
            case "show":
                Show(Find(words[1]).transform, "");
                break;
            default:
                Console.WriteLine("commands: click OBJECT METHOD [ARGS], frames N, active OBJECT true|false, prefs KEY [VALUE], show OBJECT");
                break;
        }
    }

    /// <summary>
    /// The throw expression turns a missing object into an ArgumentException, which Main prints.
    /// </summary>
    static GameObject Find(string name) => Scene.Find(name) ?? throw new ArgumentException("no object named " + name);

    // Calls a public method of a component on the object, as a UI button does.
    static void Click(GameObject target, string method, string[] args)
    {
        foreach (MonoBehaviour component in target.GetComponents<MonoBehaviour>())
            foreach (MethodInfo candidate in component.GetType().GetMethods())
            {
                ParameterInfo[] parameters = candidate.GetParameters();
                // The first method with a matching name and parameter count wins; parameter types
                // are not compared, so same-arity overloads are told apart only by GetMethods
                // order.
                if (candidate.Name != method || parameters.Length != args.Length) continue;
                object[] values = new object[args.Length];
                for (int i = 0; i < args.Length; i++) values[i] = Argument(args[i], parameters[i].ParameterType);
                candidate.Invoke(component, values);
                // This runs only when the invoked method returns normally; an exception skips it
                // and goes to Main.
                Host.DestroyPending();
                return;
            }
        // Reached only when no component on the object has a public method with that name and
        // argument count.
        Console.WriteLine("no method " + method + " with " + args.Length + " arguments on " + target.name);
    }

    // An argument that names an object hands on that object, or its component of the type asked for.
    static object Argument(string word, Type type)
    {
        if (type == typeof(GameObject)) return Find(word);
        // Array.Find gives the first component that is an instance of the parameter type, or null
        // if the object has none.
        if (typeof(Component).IsAssignableFrom(type)) return Array.Find(Find(word).GetComponents<Component>(), type.IsInstanceOfType);
        return Convert.ChangeType(word, type, CultureInfo.InvariantCulture);
    }

    static void Show(Transform node, string indent)
    {
        // eulerAngles gives 0 to 360, and angles above 180 are printed negative, so 270 shows as
        // -90. The format keeps at most two decimals.
        float z = node.rotation.eulerAngles.z;
        string line = string.Format(CultureInfo.InvariantCulture, "{0}{1} {2} pos {3} rot {4:0.##} scale {5}", indent, node.name,
            node.gameObject.activeSelf ? "active" : "inactive", node.position, z > 180f ? z - 360f : z, node.localScale);
        Text text = node.GetComponent<Text>();
        Image image = node.GetComponent<Image>();
        Button button = node.GetComponent<Button>();
        Spine.Unity.SkeletonAnimation skeleton = node.GetComponent<Spine.Unity.SkeletonAnimation>();
        if (text != null) line += " text \"" + text.text + "\" " + text.color;
        if (image != null) line += " sprite " + (image.sprite != null ? image.sprite.name : "none") + " " + image.color;
        if (button != null && !button.interactable) line += " not interactable";
        if (skeleton != null) line += " animation " + skeleton.AnimationName;
        Console.WriteLine(line);
        // Enumerating a Transform visits its direct children, so the recursion walks the whole
        // subtree depth-first.
        foreach (Transform child in node) Show(child, indent + "  ");
    }
}
