using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the example's scenes as the console does; the scripts keep static state, so each start
/// sets every static field of the game and the engine stand-in back to its first value.
/// </summary>
public static class Play
{
    static readonly TextWriter stdout = Console.Out;

    /// <summary>
    /// What the last start printed.
    /// </summary>
    public static string started;

    /// <summary>
    /// A fresh save and the scene built, no frame run yet.
    /// </summary>
    public static void Fresh(int scene = 0)
    {
        File.Delete("PlayerPrefs.txt");
        Reset();
        Program.Start(scene);
    }

    /// <summary>
    /// A fresh save, scene 0, then scene 1 activated.
    /// </summary>
    public static MainScript NewGame()
    {
        Fresh();
        return Activate();
    }

    /// <summary>
    /// Quits, then starts again from the save.
    /// </summary>
    public static MainScript Restart()
    {
        PlayerPrefs.Save();
        Reset();
        Program.Start(0);
        return Activate();
    }

    static MainScript Activate()
    {
        started = Run("wait 0.5", "send Loader ActivateScene", "wait 0.2");
        return MainScript.instance;
    }

    static void Reset()
    {
        const System.Reflection.BindingFlags statics = System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic;
        foreach (var assembly in new[] { typeof(MainScript).Assembly, typeof(GameObject).Assembly })
        {
            foreach (Type t in assembly.GetTypes())
            {
                foreach (var f in t.ContainsGenericParameters ? new System.Reflection.FieldInfo[0] : t.GetFields(statics))
                {
                    object value = f.GetValue(null);
                    if (value is System.Collections.IList list && f.IsInitOnly)
                        list.Clear();
                    else if (value is System.Collections.IDictionary map && f.IsInitOnly)
                        map.Clear();
                    else if (!f.IsInitOnly && !f.IsLiteral)
                        f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
                }
            }
        }
        Time.timeScale = 1;
        MainScript.showTexture = true;
        GlobalUpgradeManager.Load();
        typeof(Prestige).GetMethod("Load", statics).Invoke(null, null);
    }

    /// <summary>
    /// Console commands; returns what they printed.
    /// </summary>
    public static string Run(params string[] lines)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            foreach (string line in lines)
                Program.Run(line);
        }
        finally
        {
            Console.SetOut(stdout);
        }
        return output.ToString();
    }

    public static T Get<T>(string path) where T : Component
    {
        return GameObject.Find(path).GetComponent<T>();
    }

    public static string Text(string path)
    {
        return Get<TMPro.TMP_Text>(path).text;
    }
}
