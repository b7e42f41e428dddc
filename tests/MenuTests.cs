/*
 * Checks the main menu's panels, saved defaults, store and share actions and mission buttons. Menu
 * builds a MainMenuManager with an AudioSource, activates it together with all four panels and
 * steps one frame, after which only the main menu is expected to stay open. Platform effects are
 * read back from the test host: held keys, quit requests, opened URLs and the calls made on the
 * Android activity, each recorded with its method name and arguments.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    static MainMenuManager Menu()
    {
        GameObject go = Make("Menu");
        MainMenuManager menu = Bind<MainMenuManager>(go);
        menu.source = go.AddComponent<AudioSource>();
        Activate(go, menu.MainMenu, menu.MissionsMenu, menu.ExitDialog, menu.RateUsDialog);
        // Every panel starts active, so the assertions show that the first frame itself closes all
        // but the main menu.
        Host.Step(0.1f);
        return menu;
    }

    [Fact]
    public void MainMenuOpensAloneWithDefaultProgress()
    {
        MainMenuManager menu = Menu();
        Assert.True(menu.MainMenu.activeSelf);
        Assert.False(menu.MissionsMenu.activeSelf || menu.ExitDialog.activeSelf || menu.RateUsDialog.activeSelf);
        // With no saved keys, the menu writes MissionCompleted 1 and Rated 0 and sets
        // AdsCaller.showInterstitial.
        Assert.Equal(1, PlayerPrefs.GetInt("MissionCompleted"));
        Assert.True(PlayerPrefs.HasKey("Rated"));
        Assert.Equal(0, PlayerPrefs.GetInt("Rated"));
        Assert.True(AdsCaller.showInterstitial);
    }

    [Fact]
    public void SavedProgressAndRatingAreKept()
    {
        PlayerPrefs.SetInt("MissionCompleted", 4);
        PlayerPrefs.SetInt("Rated", 1);
        Menu();
        Assert.Equal(4, PlayerPrefs.GetInt("MissionCompleted"));
        Assert.Equal(1, PlayerPrefs.GetInt("Rated"));
    }

    [Fact]
    public void PanelsSwapAndEscapeOpensTheExitDialog()
    {
        MainMenuManager menu = Menu();
        menu.Play();
        Assert.True(menu.MissionsMenu.activeSelf && !menu.MainMenu.activeSelf);
        menu.BackButton();
        Assert.True(menu.MainMenu.activeSelf && !menu.MissionsMenu.activeSelf);
        Assert.Equal(new[] { "buttonSound", "buttonSound" }, Played(menu.gameObject));

        // Escape is held through one frame step; this opens the exit dialog and sets
        // AdsCaller.showVideo.
        Host.HoldKey(KeyCode.Escape, true);
        Host.Step(0.1f);
        Assert.True(menu.ExitDialog.activeSelf && !menu.MainMenu.activeSelf);
        Assert.True(AdsCaller.showVideo);
        // No returns to the main menu without quitting, and the quit request is only raised by
        // Yes.
        menu.No();
        Assert.True(menu.MainMenu.activeSelf && !menu.ExitDialog.activeSelf);
        Assert.False(Host.QuitAsked);
        menu.Yes();
        Assert.True(Host.QuitAsked);
    }

    [Fact]
    public void ShareRateAndMoreGamesReachTheStore()
    {
        // Fixed identity values make the expected store addresses predictable. Sharing carries the
        // app's store page for this bundle id, More Games searches by company name, and Rate Us
        // opens the app's market page.
        Application.bundleIdentifier = "com.test.island";
        Application.companyName = "Tester";
        MainMenuManager menu = Menu();
        menu.share();
        // Share must make exactly one call on the activity: startActivity with a chooser titled
        // "Share Via" wrapping a send intent.
        var (method, args) = Host.Activity.calls.Single();
        Assert.Equal("startActivity", method);
        var chooser = (AndroidJavaObject)args[0];
        Assert.Equal("Share Via", chooser.args[1]);
        var intent = (AndroidJavaObject)chooser.args[0];
        Assert.Contains(intent.calls, c => c.method == "setAction" && (string)c.args[0] == "ACTION_SEND");
        Assert.Contains(intent.calls, c => c.method == "putExtra" && (string)c.args[0] == "EXTRA_TEXT"
            && (string)c.args[1] == "https://play.google.com/store/apps/details?id=com.test.island");

        menu.MoreGames();
        menu.RateUsDialog.SetActive(true);
        menu.RateUs();
        Assert.Equal(new[] { "market://search?q=pub:Tester", "market://details?id=com.test.island" }, Host.URLsOpened);
        // Rating records Rated 1 and closes the dialog; Rate Later closes it as well.
        Assert.Equal(1, PlayerPrefs.GetInt("Rated"));
        Assert.False(menu.RateUsDialog.activeSelf);
        menu.RateUsDialog.SetActive(true);
        menu.RateLater();
        Assert.False(menu.RateUsDialog.activeSelf);
        // The handlers above play three sounds in all.
        Assert.Equal(3, Played(menu.gameObject).Length);
    }

    [Fact]
    public void MissionButtonsOpenUpToProgressAndLoadTheirScene()
    {
        // With two missions completed, buttons 1 and 2 should unlock and button 3 should show its
        // Locked child.
        PlayerPrefs.SetInt("MissionCompleted", 2);
        GameObject panel = Make("Loading"), hint = Make("Hint"), container = Make("Missions");
        hint.AddComponent<Text>();
        // Each button gets a Locked text as its first child and a TestSceneLoader that shares one
        // loading panel and one hint text with the others.
        Button[] buttons = Enumerable.Range(1, 3).Select(n =>
        {
            GameObject b = Make("Mission " + n, container);
            Make("Locked", b).AddComponent<Text>();
            TestSceneLoader loader = b.AddComponent<TestSceneLoader>();
            loader.loadingPanel = panel;
            loader.LoadingText = hint;
            return b.AddComponent<Button>();
        }).ToArray();
        Activate(panel, container);
        Host.Step(0.1f);

        Assert.Equal(new[] { true, true, false }, buttons.Select(b => b.interactable));
        Assert.Equal(new[] { false, false, true }, buttons.Select(b => b.transform.GetChild(0).gameObject.activeSelf));
        Assert.False(panel.activeSelf);
        // Clicking mission 2 shows the loading panel and its storm hint at once, and the scene
        // swap waits for the next step.
        buttons[1].onClick.Invoke();
        Assert.StartsWith("The Storm is worst", TextOf(hint));
        Assert.True(panel.activeSelf && hint.activeSelf);
        Host.Step(0.1f);
        // Mission 2 loads build index 2, named "scene 1", and the old button is destroyed along
        // with its scene.
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal("scene 1", SceneManager.GetActiveScene().name);
        Assert.False(buttons[1]);
    }
}
