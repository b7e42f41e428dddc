// The start: plays the engine's part, from the main menu to mission 1 cleared and mission 2 unlocked.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

static class Program
{
    // A scene's object. Roots are built inactive and activated once bound, as the scene load does.
    static GameObject Make(string name, GameObject parent = null)
    {
        var go = new GameObject(name);
        if (parent == null) go.SetActive(false);
        else go.transform.SetParent(parent.transform);
        return go;
    }

    static Button[] BuildMainMenu()
    {
        GameObject menu = Make("MainMenuManager");
        MainMenuManager manager = menu.AddComponent<MainMenuManager>();
        manager.MainMenu = Make("MainMenu");
        manager.MissionsMenu = Make("MissionsMenu");
        manager.ExitDialog = Make("ExitDialog");
        manager.RateUsDialog = Make("RateUsDialog");
        manager.source = menu.AddComponent<AudioSource>();
        manager.buttonSound = new AudioClip { name = "click" };
        GameObject loadingPanel = Make("LoadingPanel");
        GameObject hint = Make("LoadingText", loadingPanel);
        hint.AddComponent<Text>();
        GameObject container = Make("MissionButtons");
        var buttons = new Button[5];
        for (int n = 0; n < buttons.Length; n++)
        {
            GameObject button = Make("Mission " + (n + 1), container);
            buttons[n] = button.AddComponent<Button>();
            Make("Locked", button).AddComponent<Text>();
            TestSceneLoader loader = button.AddComponent<TestSceneLoader>();
            loader.loadingPanel = loadingPanel;
            loader.LoadingText = hint;
        }
        foreach (GameObject root in new[] { menu, manager.MainMenu, manager.MissionsMenu, manager.ExitDialog, manager.RateUsDialog, loadingPanel, container })
            root.SetActive(true);
        Host.Step(0.02f);
        return buttons;
    }

    static string Unlocked(Button[] buttons) =>
        string.Join(", ", buttons.Select((b, n) => "mission " + (n + 1) + (b.interactable ? " open" : " locked")));

    static void Main()
    {
        Host.ScenesInBuild = new[] { "main menu" }.Concat(Enumerable.Range(0, 30).Select(n => "scene " + n)).ToArray();
        PlayerPrefs.DeleteAll();
        Console.WriteLine("A new game. PlayerPrefs are kept in " + Host.PrefsFile);

        Button[] buttons = BuildMainMenu();
        Console.WriteLine("Main menu: " + Unlocked(buttons));
        UnityEngine.Object.FindObjectOfType<MainMenuManager>().Play();
        buttons[0].onClick.Invoke();
        Console.WriteLine("Mission 1 clicked. Hint: " + UnityEngine.Object.FindObjectOfType<TestSceneLoader>().LoadingText.GetComponent<Text>().text);
        Host.Step(0.02f);
        Scene scene = SceneManager.GetActiveScene();
        Console.WriteLine("Loaded build index " + scene.buildIndex + ", \"" + scene.name + "\"");

        GameObject player = Make("Player");
        player.tag = "Player";
        player.AddComponent<Animator>();
        player.AddComponent<AudioSource>();
        player.AddComponent<Collider>();
        SoundManager sounds = player.AddComponent<SoundManager>();
        sounds.missionComplete = new AudioClip { name = "missionComplete" };
        Objectives objectives = player.AddComponent<Objectives>();
        GameObject beach = Make("Beach");
        beach.transform.position = new Vector3(0, 14, 40);
        beach.AddComponent<Collider>();
        Make("Marker", beach);
        objectives.Cave = beach.AddComponent<LocationReachedScript>();
        player.SetActive(true);
        beach.SetActive(true);
        Host.Step(0.02f);
        Console.WriteLine("Mission 1: " + objectives.CurrentObjective);
        Console.WriteLine("MissionCompleted before: " + PlayerPrefs.GetInt("MissionCompleted"));

        player.transform.position = beach.transform.position;
        beach.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
        float seconds = 0;
        while (PlayerPrefs.GetInt("MissionCompleted") == 1 && seconds < 30)
        {
            Host.Step(0.1f);
            seconds += 0.1f;
        }
        Console.WriteLine($"The beach is reached; the level clears after {seconds:F1} s. MissionCompleted after: " + PlayerPrefs.GetInt("MissionCompleted"));

        SceneManager.LoadScene(0);
        Host.Step(0.02f);
        buttons = BuildMainMenu();
        Console.WriteLine("Main menu again: " + Unlocked(buttons));
    }
}
