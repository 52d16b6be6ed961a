// The example host's commands: each plays a player's input into the running scene, as the engine
// would deliver it, and then lets a frame run.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// A button that calls a method on another object's component when clicked, as a scene's
/// Button.onClick does; a hidden or disabled button takes no clicks.
/// </summary>
public class ClickTarget : MonoBehaviour
{
    public MonoBehaviour target;
    public string method;
}

public class Shell
{
    readonly TextWriter output;

    public Shell(TextWriter output)
    {
        this.output = output;
    }

    /// <summary>Carries out one command line; a line it cannot carry out says why.</summary>
    public void Execute(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        string last = words[^1];
        string rest = string.Join(" ", words.Skip(1).Take(words.Length - 2));
        try
        {
            switch (words[0])
            {
                case "click":
                    Click(Find(rest), last);
                    EngineHost.Frame();
                    break;
                case "key":
                    EngineHost.PressKey(Enum.Parse<KeyCode>(last));
                    break;
                case "move":
                    EngineHost.HoldAxes(Number(words[1]), Number(words[2]), Number(words[3]));
                    break;
                case "wait":
                    EngineHost.Run(Number(last));
                    break;
                case "enter":
                case "exit":
                    GameObject player = GameObject.FindWithTag("Player");
                    EngineHost.Trigger(Find(string.Join(" ", words.Skip(1))), player?.GetComponent<Collider2D>(), words[0] == "enter");
                    EngineHost.Frame();
                    break;
                case "pick":
                    Find(rest).GetComponent<TMP_Dropdown>().value = int.Parse(last);
                    EngineHost.Frame();
                    break;
                case "show":
                    Show();
                    break;
                default:
                    output.WriteLine($"Unknown command '{words[0]}': use click, key, move, wait, enter, exit, pick, show or quit.");
                    break;
            }
        }
        catch (Exception error)
        {
            output.WriteLine($"Cannot do '{line.Trim()}': {(error as TargetInvocationException)?.InnerException?.Message ?? error.Message}");
        }
    }

    /// <summary>The newest active object of that name: the scene's own, before one kept from an earlier scene.</summary>
    public static GameObject Find(string name)
    {
        GameObject found = EngineHost.Objects.LastOrDefault(gameObject => gameObject.name == name && gameObject.activeInHierarchy);
        return found ?? throw new ArgumentException($"no active object named '{name}'");
    }

    static void Click(GameObject clicked, string method)
    {
        Button button = clicked.GetComponent<Button>();
        if (button != null && !button.enabled)
            throw new InvalidOperationException($"the button '{clicked.name}' is disabled");
        foreach (MonoBehaviour component in clicked.GetComponents<MonoBehaviour>())
        {
            MonoBehaviour receiver = component is ClickTarget click ? (click.method == method ? click.target : null) : component;
            MethodInfo handler = receiver?.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public, Type.EmptyTypes);
            if (handler != null)
            {
                handler.Invoke(receiver, null);
                return;
            }
        }
        throw new MissingMethodException($"'{clicked.name}' has no public method {method}");
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    /// <summary>Prints the active scene, then each active object with its position and what it shows.</summary>
    void Show()
    {
        output.WriteLine($"Scene: {SceneManager.GetActiveScene().name}");
        foreach (GameObject gameObject in EngineHost.Objects.Where(gameObject => gameObject.activeInHierarchy))
        {
            var line = new StringBuilder($"  {gameObject.name} {gameObject.transform.position}");
            foreach (TMP_Text text in gameObject.GetComponents<TMP_Text>())
                line.Append($" \"{text.text.Replace("\n", "\\n")}\"");
            foreach (SpriteRenderer renderer in gameObject.GetComponents<SpriteRenderer>())
                line.Append($" [{renderer.sprite?.name}]");
            foreach (Image image in gameObject.GetComponents<Image>())
                line.Append($" [{image.sprite?.name}]");
            foreach (TMP_Dropdown dropdown in gameObject.GetComponents<TMP_Dropdown>())
                line.Append($" value {dropdown.value}");
            if (gameObject.GetComponents<AudioSource>().Any(sound => sound.isPlaying))
                line.Append(" (sound playing)");
            output.WriteLine(line);
        }
    }
}
