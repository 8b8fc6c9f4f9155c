using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The console: builds a scene and reads commands, one a line, standing in for the player's clicks.
/// </summary>
public static class Program
{
    static void Main(string[] args)
    {
        Start(args.Length > 0 ? int.Parse(args[0]) : 0);
        string line;
        while ((line = Console.ReadLine()) != null && Run(line))
        {
        }
        PlayerPrefs.Save();
    }

    public static void Start(int scene)
    {
        Scenes.Register();
        SceneManager.LoadScene(scene);
        PlayerLoop.EndOfFrame();
    }

    /// <summary>
    /// Runs one command; false on quit.
    /// </summary>
    public static bool Run(string line)
    {
        List<string> words = Words(line);
        if (words.Count == 0)
            return true;
        switch (words[0])
        {
            case "wait":
                for (int i = (int)Math.Round(double.Parse(words[1]) * 10); i > 0; i--)
                    PlayerLoop.Frame(0.1f);
                break;
            case "send":
                GameObject target = Find(words[1]);
                if (target)
                {
                    target.SendMessage(words[2], words.Count > 3 ? words[3] : null);
                    PlayerLoop.EndOfFrame();
                }
                break;
            case "mouse":
                Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
                Input.leftButtonDown = words.Count > 3 && words[3] == "down";
                break;
            case "show":
                foreach (GameObject g in words.Count > 1 ? new[] { Find(words[1]) } : PlayerLoop.objects.Where(o => o.transform.parent == null).ToArray())
                {
                    if (g && g.activeSelf)
                        Show(g, "");
                }
                break;
            case "quit":
                return false;
            default:
                Console.WriteLine("commands: wait SECONDS, send PATH METHOD [VALUE], mouse X Y [down], show [PATH], quit");
                break;
        }
        return true;
    }

    static List<string> Words(string line)
    {
        var words = new List<string>();
        string[] parts = line.Trim().Split('"');
        for (int i = 0; i < parts.Length; i++)
        {
            if (i % 2 == 1)
                words.Add(parts[i]);
            else
                words.AddRange(parts[i].Split(' ', StringSplitOptions.RemoveEmptyEntries));
        }
        return words;
    }

    /// <summary>
    /// A path such as Canvas/Bottom Bar: its first name is any active object, the rest are children;
    /// NAME#2 is the second of that name.
    /// </summary>
    static GameObject Find(string path)
    {
        IEnumerable<Transform> candidates = PlayerLoop.objects.Select(g => g.transform);
        Transform found = null;
        foreach (string step in path.Split('/'))
        {
            string[] nameAndIndex = step.Split('#');
            int index = nameAndIndex.Length > 1 ? int.Parse(nameAndIndex[1]) - 1 : 0;
            found = candidates.Where(t => t.name == nameAndIndex[0] && t.gameObject.activeInHierarchy).ElementAtOrDefault(index);
            if (!found)
            {
                Console.WriteLine("no active object at " + path);
                return null;
            }
            candidates = found.Cast<Transform>();
        }
        return found.gameObject;
    }

    /// <summary>
    /// One object a line, with what a person sees of it.
    /// </summary>
    static void Show(GameObject g, string indent)
    {
        string line = indent + g.name;
        foreach (Component c in g.GetComponents<Component>())
        {
            if (c is TMP_Text text)
                line += " \"" + text.text.Replace("\n", "\\n") + "\"";
            if (c is TextMesh mesh)
                line += " \"" + mesh.text + "\"";
            if (c is Image image)
                line += " [" + (image.sprite ? image.sprite.name : "") + " " + (image.fillAmount * 100).ToString("0") + "%]";
            if (c is SpriteRenderer sprite)
                line += " [" + sprite.sprite.name + (sprite.enabled ? " shown]" : " hidden]");
            if (c is Renderer renderer && renderer.sharedMaterial)
                line += " material " + renderer.sharedMaterial.name;
            if (c is Animator animator)
                line += string.Concat(animator.flags.Select(f => " " + f.Key + "=" + f.Value));
            if (c is Camera cam)
                line += " size " + cam.orthographicSize.ToString("0.##");
        }
        if (Vector3.Distance(g.transform.position, Vector3.zero) > 0)
            line += " at " + g.transform.position;
        bool hidden = g.transform.localScale.x == 0;
        Console.WriteLine(line + (hidden ? " (hidden)" : ""));
        foreach (Transform child in g.transform)
        {
            if (!hidden && child.gameObject.activeSelf)
                Show(child.gameObject, indent + "  ");
        }
    }
}
