// Builds scene objects as the engine's scene load does, and resets the stand-in's global world before each test.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
    protected GameTest()
    {
        Host.Reset();
        PlayerPrefs.DeleteAll();
        Host.ScenesInBuild = new[] { "main menu" }.Concat(Enumerable.Range(0, 30).Select(n => "scene " + n)).ToArray();
        // The game's static flags and counters start cleared, as in a fresh process.
        foreach (FieldInfo f in typeof(Objectives).Assembly.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)))
            if (f.FieldType.IsValueType && !f.IsLiteral && !f.IsInitOnly) f.SetValue(null, Activator.CreateInstance(f.FieldType));
        PlayerBehaviour.Health = 100;
        PlayerBehaviour.CurrentWeapon = PlayerBehaviour.weapons.none;
    }

    /// <summary>A scene object: a root starts inactive until Activate, a child stays active under its parent.</summary>
    protected static GameObject Make(string name, GameObject parent = null, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        if (parent == null) go.SetActive(false);
        else go.transform.SetParent(parent.transform);
        return go;
    }

    /// <summary>Adds T and sets its empty public fields as a scene would: objects with a Text and a Button, clips, bars.</summary>
    protected static T Bind<T>(GameObject go, int size = 13) where T : Component, new()
    {
        T c = go.AddComponent<T>();
        foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.GetValue(c) == null))
        {
            if (f.FieldType == typeof(GameObject)) f.SetValue(c, Ui(f.Name));
            else if (f.FieldType == typeof(GameObject[])) f.SetValue(c, Enumerable.Range(0, size).Select(n => Ui(f.Name + n)).ToArray());
            else if (f.FieldType == typeof(AudioClip)) f.SetValue(c, new AudioClip { name = f.Name });
            else if (f.FieldType == typeof(Slider)) f.SetValue(c, Ui(f.Name).GetComponent<Slider>());
            else if (f.FieldType == typeof(Image)) f.SetValue(c, Ui(f.Name).GetComponent<Image>());
        }
        return c;
    }

    protected static GameObject Ui(string name)
    {
        GameObject go = Make(name);
        go.AddComponent<Text>();
        go.AddComponent<Button>().interactable = false;
        go.AddComponent<Image>();
        go.AddComponent<Slider>().maxValue = 100;
        return go;
    }

    protected static string TextOf(GameObject go) => go.GetComponent<Text>().text;

    /// <summary>The player as the scenes hold it, tagged Player.</summary>
    protected static GameObject Player()
    {
        GameObject player = Make("Player", tag: "Player");
        player.AddComponent<Animator>();
        player.AddComponent<AudioSource>();
        player.AddComponent<CapsuleCollider>();
        Bind<SoundManager>(player);
        return player;
    }

    protected static void Activate(params GameObject[] roots)
    {
        foreach (GameObject go in roots) go.SetActive(true);
    }

    protected static void Run(float seconds, float step = 0.1f)
    {
        for (float t = 0; t < seconds - 1e-4f; t += step) Host.Step(step);
    }

    protected static void Load(int buildIndex)
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(buildIndex);
        Host.Step(0);
    }

    /// <summary>Whether an active object of that name is in the world, such as a spawned "X(Clone)".</summary>
    protected static bool Exists(string name) => UnityEngine.Object.FindObjectsOfType<Transform>().Any(t => t.name == name);

    protected static string[] Played(GameObject go) => go.GetComponent<AudioSource>().played.Select(c => c?.name).ToArray();
    protected static string[] Triggers(GameObject go) => go.GetComponent<Animator>().triggers.ToArray();
}
