// The host's part, in place of the Unity engine's player: builds the scenes that src/ loads, loads
// "Menu", runs frames and takes typed commands.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Drives the game from standard input: scenes come from the builders registered here, and each
/// command calls a script, presses a key, moves an object or runs frames.
/// </summary>
public class Program
{
    static void Main()
    {
        Scenes();
        SceneManager.LoadScene("Menu");
        // One frame runs before any input, so the menu's scripts have had Start and Update by the
        // first command.
        Engine.Frame();
        string line;
        // quit is read before each line, so a command that calls Application.Quit ends the loop,
        // as does the end of input.
        while (!Application.quit && (line = Console.ReadLine()) != null)
        {
            if (line.Trim() == "")
            {
                continue;
            }
            try
            {
                Command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            }
            catch (Exception e)
            {
                // A command with too few words, such as "move Player", fails on its index and is
                // only reported here before the loop goes on.
                Console.WriteLine(e.GetType().Name + ": " + e.Message);
            }
        }
    }

    // Registers a builder for each scene that src/ loads.
    public static void Scenes()
    {
        Register("Menu", () => Fill(new GameObject("Canvas").AddComponent<CanvasStart>()));
        Register("Choose", () => Fill(new GameObject("Choose").AddComponent<Choose>()));
        Register("Lv1", Level);
        Register("Lv2", Level);
        Register("Lv3", Level);
    }

    static void Register(string name, Action build)
    {
        SceneManager.builders[name] = () =>
        {
            Console.WriteLine("scene " + name);
            build();
        };
    }

    static void Command(string[] words)
    {
        GameObject named = words.Length > 1 ? SceneManager.objects.Find(gameObject => gameObject.name == words[1]) : null;
        // For example, "slide Music 0.5" looks for SetdataMusic; every other command takes its
        // second word as the method name.
        string method = words[0] == "slide" ? "Setdata" + words[1] : words.ElementAtOrDefault(1);
        // This is the first script in scene order with a public method of that name; only click
        // and slide use it.
        MonoBehaviour script = SceneManager.objects.ToArray().SelectMany(gameObject => gameObject.GetComponents<MonoBehaviour>())
            .FirstOrDefault(found => method != null && found.GetType().GetMethod(method) != null);
        if ((words[0] == "click" && script == null) || ((words[0] == "move" || words[0] == "slide") && named == null))
        {
            Console.WriteLine("no " + words[1] + " in this scene");
        }
        else if (words[0] == "click")
        {
            // The button's own click: the left button is down for this frame.
            Input.buttonsDown.Add(0);
            // DoNotWrapExceptions lets a script's exception reach Main's catch as its own type,
            // not as TargetInvocationException. The frame then sees button 0 down, and Frame
            // clears it afterwards.
            script.GetType().GetMethod(method).Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
            Engine.Frame();
        }
        else if (words[0] == "slide")
        {
            Slider slider = named.GetComponent<Slider>();
            // Invariant culture makes "0.5" parse the same on every machine; no frame runs after
            // the handler.
            slider.value = float.Parse(words[2], CultureInfo.InvariantCulture);
            script.GetType().GetMethod(method).Invoke(script, new object[] { slider });
        }
        else if (words[0] == "key" && Enum.TryParse(words[1], out KeyCode key))
        {
            // Names other than Escape fall through to "unknown command", but numeric text such as
            // "5" parses even though that value has no name.
            Input.keysDown.Add(key);
            Engine.Frame();
        }
        else if (words[0] == "move")
        {
            // No frame runs, so contacts at the new place come with the next one.
            named.transform.position = new Vector3(float.Parse(words[2], CultureInfo.InvariantCulture), float.Parse(words[3], CultureInfo.InvariantCulture), named.transform.position.z);
        }
        else if (words[0] == "run")
        {
            // Stops early once a frame quits; a count of zero or less runs no frame.
            for (int i = int.Parse(words[1]); i > 0 && !Application.quit; i--)
            {
                Engine.Frame();
            }
        }
        else if (words[0] == "show")
        {
            foreach (GameObject gameObject in SceneManager.objects)
            {
                Console.WriteLine(gameObject.name + (gameObject.activeSelf ? " active " : " inactive ") + gameObject.transform.position + " angle " + gameObject.transform.eulerAngles.z.ToString("0.#", CultureInfo.InvariantCulture));
            }
            // Then prints the saved values as last written by PlayerPrefs.Save, or nothing when no
            // file exists.
            Console.Write(File.Exists(PlayerPrefs.path) ? File.ReadAllText(PlayerPrefs.path) : "");
        }
        else
        {
            Console.WriteLine("unknown command: " + string.Join(" ", words));
        }
    }

    // Makes the objects that a script's Inspector fields reference, named after the fields.
    static T Fill<T>(T script) where T : MonoBehaviour
    {
        // Only public fields count. AudioSource and Animator go on the script's own object, and
        // fields of other types are left alone.
        foreach (FieldInfo field in typeof(T).GetFields())
        {
            if (field.FieldType == typeof(GameObject))
            {
                field.SetValue(script, new GameObject(field.Name));
            }
            if (field.FieldType == typeof(Slider))
            {
                field.SetValue(script, new GameObject(field.Name).AddComponent<Slider>());
            }
            if (field.FieldType == typeof(AudioSource))
            {
                field.SetValue(script, script.gameObject.AddComponent<AudioSource>());
            }
            if (field.FieldType == typeof(Animator))
            {
                field.SetValue(script, script.gameObject.AddComponent<Animator>());
            }
        }
        return script;
    }

    /// <summary>
    /// For example, Ground at (-8, 0), 24 by 1, spans x -20 to 4 and y -0.5 to 0.5, so the 1 by 1
    /// Player at (-18, 1) touches it from above and Engine counts them in contact.
    /// </summary>
    static GameObject Box(string name, float x, float y, float width, float height, bool trigger)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.position = new Vector3(x, y, 0);
        Collider2D box = gameObject.AddComponent<Collider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return gameObject;
    }

    static Transform Child(GameObject parent, string name, float x, float y)
    {
        Transform child = new GameObject(name).transform;
        // Parenting first stores the offset relative to the parent, so the child follows the
        // parent's moves and mirrors with its scale.
        child.parent = parent.transform;
        child.position = parent.transform.position + new Vector3(x, y, 0);
        return child;
    }

    static GameObject Enemy(string name, string tag, float x, bool patrol)
    {
        GameObject enemy = Box(name, x, 1, 1, 1, false);
        enemy.tag = tag;
        enemy.AddComponent<Rigidbody2D>();
        if (patrol)
        {
            MoveEmnemy1 move = enemy.AddComponent<MoveEmnemy1>();
            move.speed = 1;
            // Both points sit 0.6 right of the enemy, and the end one is 1 lower.
            move.start = Child(enemy, "start", 0.6f, 0);
            move.end = Child(enemy, "end", 0.6f, -1);
        }
        return enemy;
    }

    // One small level for Lv1, Lv2 and Lv3, holding each gameplay script once.
    static void Level()
    {
        // Ground2 spans x 6 to 14, which leaves a gap from 4 to 6 after Ground.
        Box("Ground", -8, 0, 24, 1, false).layer = LayerMask.NameToLayer("Ground");
        Box("Ground2", 10, 0, 8, 1, false).layer = LayerMask.NameToLayer("Ground");
        Box("Wall1", 5.5f, 1, 1, 1, false).tag = "Sat";
        Box("Wall2", 14.5f, 1, 1, 1, false).tag = "Sat";
        GameObject player = Box("Player", -18, 1, 1, 1, false);
        player.tag = "player";
        player.AddComponent<ControlPlayer>();
        player.AddComponent<Rigidbody2D>();
        Fill(Box("Boxrate", -16, 2, 1, 2, true).AddComponent<Boxrate>());
        Boxtat boxtat = Fill(Box("Boxtat", -10, 2, 1, 2, true).AddComponent<Boxtat>());
        // Placed before EmnemyThucvat is added, so the plant's Start takes y 0 as its low point
        // and y 1.5 as its high one.
        boxtat.Ongra.transform.position = new Vector3(-8, 0, 0);
        EmnemyThucvat plant = boxtat.Ongra.AddComponent<EmnemyThucvat>();
        plant.height = 1.5f;
        plant.speed = 1;
        Fill(Box("Check2", -6, 2, 1, 2, true).AddComponent<Check2>());
        // Not a trigger, so it gets OnCollision messages rather than OnTrigger ones.
        Fill(Box("Checknamorhoa", -4, 2, 1, 2, false).AddComponent<Checknamorhoa>());
        Enemy("Ocsen", "ocsenphahuy", 0, true).AddComponent<PlusOcsen>();
        GameObject os = Enemy("Enemy1", "os", 8, true);
        os.GetComponent<MoveEmnemy1>().enabled = false;
        // Engine.Frame skips Start and Update of disabled scripts, but contact messages still
        // reach them, so PlusEmnemy1 checks enabled itself.
        os.AddComponent<PlusEmnemy1>().enabled = false;
        GameObject e2 = Enemy("Enemy2", "e2", 12, false);
        e2.AddComponent<PlusEmnemy1>().enabled = false;
        Emnemy2boxcheck walk = e2.AddComponent<Emnemy2boxcheck>();
        walk.speed = 1;
        walk.enabled = false;
        // Spans x 4 to 16 and y 0 to 4, covering both walls and both enemies at x 8 and 12.
        Box("Zone", 10, 2, 12, 4, true).AddComponent<SetActive>();
        GameObject cau = new GameObject("Cau");
        cau.transform.position = new Vector3(0, 6, 0);
        GameObject caycau = Box("Caycau", 0, 6, 2, 1, false);
        caycau.AddComponent<Cauchay>();
        caycau.transform.parent = cau.transform;
        Child(cau, "Point1", -3, 0);
        Child(cau, "Point2", 3, 0);
        // Added last, so any Awake of Cau, sent by AddComponent, already sees Caycau, Point1 and
        // Point2 as children.
        cau.AddComponent<Cau>().speed = 1;
        Box("Pit", 0, -4, 8, 1, true).AddComponent<Destroy>();
        Box("Spikes", -12, 4, 1, 1, true).AddComponent<Destroytren>();
        // Placed after AddComponent, so any Awake of these scripts sees the origin, while Start,
        // on the next frame, sees the set position.
        new GameObject("Firebar").AddComponent<DayLua>().transform.position = new Vector3(-14, 4, 0);
        new GameObject("Coin").AddComponent<MoveCoin>().transform.position = new Vector3(-12, 2, 0);
        new GameObject("Grid").AddComponent<EditorGrid>().transform.position = new Vector3(1, 8.3f, 0);
    }
}
