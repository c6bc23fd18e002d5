// The host's part of Unity: registers the scenes, loads the main scene and runs frames from typed
// commands, one a line, from standard input or the file named on the command line.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    public static void Start()
    {
        Scenes.Register();
        SceneManager.LoadScene("Main");
        Engine.RunFrame();
    }

    static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    static GameObject Find(string name)
    {
        GameObject go = Engine.Objects.FirstOrDefault(o => o.name == name);
        if (!go) { Console.WriteLine("no object " + name); }
        return go;
    }

    public static void Run(string line)
    {
        string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#")) { return; }
        GameObject a, b;
        switch (words[0])
        {
            case "frames":
                for (int i = int.Parse(words[1]); i > 0 && !Engine.quitRequested; i--) { Engine.RunFrame(); }
                break;
            case "touch":
                TouchPhase phase = (TouchPhase)Enum.Parse(typeof(TouchPhase), words[1], true);
                Engine.Touch(phase, new Vector2(Number(words[2]), Number(words[3])));
                break;
            case "key":
                Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true));
                break;
            case "contact":
            case "part":
                if (!(a = Find(words[1])) || !(b = Find(words[2]))) { return; }
                if (words[0] == "contact") { Engine.Contact(a.GetComponent<Collider2D>(), b.GetComponent<Collider2D>()); }
                else { Engine.Part(a.GetComponent<Collider2D>(), b.GetComponent<Collider2D>()); }
                break;
            case "send":
                if (!(a = Find(words[1]))) { return; }
                if (words.Length > 3) { a.SendMessage(words[2], words[3]); }
                else { a.SendMessage(words[2]); }
                break;
            case "show":
                if ((a = Find(words[1]))) { Console.WriteLine(Show(a)); }
                break;
            case "prefs":
                Console.WriteLine(string.Join(" ", words.Skip(1).Select(key =>
                    key + "=" + Convert.ToString(PlayerPrefs.Get(key) ?? "(none)", CultureInfo.InvariantCulture))));
                break;
            case "scenes":
                Console.WriteLine(string.Join(" ", Enumerable.Range(0, SceneManager.sceneCount).Select(i => SceneManager.GetSceneAt(i).name)));
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }

    static string Show(GameObject go)
    {
        Transform t = go.transform;
        string text = go.name + (go.activeInHierarchy ? " active" : " inactive") + " position " + t.position
            + " rotation " + t.rotation.eulerAngles.z.ToString("F1", CultureInfo.InvariantCulture) + " scale " + t.localScale;
        SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
        Image image = go.GetComponent<Image>();
        if (sprite) { text += " color " + sprite.color; }
        else if (image) { text += " color " + image.color; }
        Text label = go.GetComponent<Text>();
        if (label) { text += " text " + label.text; }
        Animator animator = go.GetComponent<Animator>();
        if (animator && animator.triggers.Count > 0) { text += " triggers " + string.Join(",", animator.triggers); }
        return text;
    }

    static void Main(string[] args)
    {
        TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
        Start();
        string line;
        while (!Engine.quitRequested && (line = input.ReadLine()) != null)
        {
            Run(line);
        }
    }
}
