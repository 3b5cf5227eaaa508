// Test helper: starts the game afresh through its scenes, as the console host does, and drives it.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using EVVONEX;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
    public static string DataPath;
    /// <summary>What the game wrote to the error output since Start: the exceptions the engine caught.</summary>
    public static StringWriter Errors = new StringWriter();

    /// <summary>Forgets every static of the game and the stand-in, then loads scene 0 with an empty save (or the given one).</summary>
    public static void Start(string dataPath = null, bool load = true)
    {
        // The game's statics that a session fills: events, instances, the sprite and model lists.
        foreach (Type t in typeof(PlayerData).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters))
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (f.IsLiteral || f.IsInitOnly)
                    continue;
                if (f.GetValue(null) is System.Collections.IDictionary d)
                    d.Clear();
                else if (typeof(Delegate).IsAssignableFrom(f.FieldType) || typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType)
                         || (typeof(Component).IsAssignableFrom(t) && f.FieldType != typeof(string)))
                    f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
            }
        foreach (Type t in new[] { typeof(Singleton<ObjectPool>), typeof(BF_Singleton<BF_Table>), typeof(BF_Singleton<BF_DataManager>),
                                   typeof(BF_Singleton_MonoBehaviour<BF_App>), typeof(BF_Singleton_MonoBehaviour<BF_CheatKey>) })
            t.GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        UnityEngine.Advertisements.Advertisement.Reset();
        Console.SetError(Errors = new StringWriter());
        DataPath = dataPath ?? Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        EngineHost.Reset(DataPath);
        UnityEngine.Random.InitState(7);
        if (!load)
            return;
        GameScenes.Register();
        EngineHost.LoadScene(0);
        Run(0.2f);
    }

    public static PlayerData Data { get { return BF_DataManager.Instance.playerData; } }

    public static void Run(float seconds) { EngineHost.Run(seconds); }

    public static GameObject Obj(string name)
    {
        return EngineHost.Objects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    }

    public static T Get<T>(string name) where T : Component
    {
        return EngineHost.Objects().Where(g => g.name == name).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
    }

    public static string Text(string name) { return Get<Text>(name).text; }

    public static void Click(string name)
    {
        Button b = Obj(name).GetComponent<Button>();
        b.OnPointerClick(new PointerEventData(EventSystem.current));
    }

    public static bool Interactable(string name) { return Get<Button>(name).interactable; }

    public static void Tap(float x, float y)
    {
        EngineHost.Touch(x, y);
        EngineHost.Step(EngineHost.FrameTime);
    }

    /// <summary>Taps above the monster: the ship fires at it.</summary>
    public static void Fire(int times)
    {
        for (int i = 0; i < times; i++) { Tap(360, 1100); Run(0.3f); }
    }

    public static void Key(KeyCode key)
    {
        EngineHost.Press(key);
        Run(2 * EngineHost.FrameTime);
    }

    /// <summary>The screen point over a world position.</summary>
    public static Vector3 Screen(Vector3 world)
    {
        Vector3 v = Camera.main.WorldToViewportPoint(world);
        return new Vector3(v.x * UnityEngine.Screen.width, v.y * UnityEngine.Screen.height, 0);
    }
}
