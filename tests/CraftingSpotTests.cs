/*
 * Checks crafting spots: the prompt shows only while the player is inside the trigger, and a
 * Pushed press there builds the thing only when the saved stock covers it. Stock lives in
 * PlayerPrefs, which GameTest empties, and a press set with SetButtonDown counts through the next
 * frame.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityStandardAssets.Utility;
using Xunit;

public class CraftingSpotTests : GameTest
{
    /// <summary>
    /// Each row gives the thing's name, its main stock key and amount, and extra key=value stock
    /// set before the spot wakes. The last value is the seconds until the level clears; the raft's
    /// -1 means it builds but never clears the level.
    /// </summary>
    [Theory]
    [InlineData("Home stone base", "StoneStock", 20, "", 2f)]
    [InlineData("Roof", "WoodStock", 30, "", 2f)]
    [InlineData("Home Walls", "StoneStock", 40, "", 2f)]
    [InlineData("Home Door", "WoodStock", 10, "", 2f)]
    [InlineData("Signal Fire", "WoodStock", 15, "StoneStock=2,DryGrassStock=3", 5f)]
    [InlineData("Raft", "WoodStock", 10, "RopeStock=3", -1f)]
    public void ThingAppearsWithEnoughSavedStock(string thing, string key, int needed, string others, float delay)
    {
        foreach (string pair in others.Split(',', System.StringSplitOptions.RemoveEmptyEntries))
            PlayerPrefs.SetInt(pair.Split('=')[0], int.Parse(pair.Split('=')[1]));
        GameObject player = Player(), spot = Make("Spot");
        CraftAnyThing craft = Bind<CraftAnyThing>(spot);
        craft.Thing.name = thing;
        Activate(player, spot);
        PlayerPrefs.SetInt(key, needed);
        CrossPlatformInputManager.SetButtonDown("Pushed");
        Host.Step(0.1f);
        Assert.False(craft.Thing.activeSelf); // a press away from the spot builds nothing
        spot.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
        Assert.Equal("Carft  " + thing, TextOf(craft.promt));
        Assert.True(craft.promt.activeSelf && craft.button.activeSelf);

        // One short of the amount: the press builds nothing, the spot stays, and the signal fire
        // says what is short.
        PlayerPrefs.SetInt(key, needed - 1);
        CrossPlatformInputManager.SetButtonDown("Pushed");
        Host.Step(0.1f);
        Assert.False(craft.Thing.activeSelf);
        Assert.True(spot.activeSelf);
        if (thing == "Signal Fire") Assert.StartsWith("You are short", TextOf(craft.promt));

        PlayerPrefs.SetInt(key, needed);
        CrossPlatformInputManager.SetButtonDown("Pushed");
        Host.Step(0.1f);
        Assert.True(craft.Thing.activeSelf);
        Assert.False(spot.activeSelf || craft.promt.activeSelf || craft.button.activeSelf);
        // Waiting 0.2 s less than the delay (1.8 s for the roof) and then 10 s more pins the level
        // clear between those two times.
        Run(System.Math.Abs(delay) - 0.2f);
        Assert.False(Objectives.LevelClear);
        Run(10);
        Assert.Equal(delay > 0, Objectives.LevelClear);
    }

    [Fact]
    public void LeavingTheSpotHidesItsPrompt()
    {
        GameObject player = Player(), spot = Make("Spot");
        CraftAnyThing craft = Bind<CraftAnyThing>(spot);
        Activate(player, spot);
        spot.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
        // After leaving, a press builds nothing even with exactly the 10 wood the door needs.
        spot.SendMessage("OnTriggerExit", player.GetComponent<Collider>());
        Assert.False(craft.promt.activeSelf || craft.button.activeSelf);
        craft.Thing.name = "Home Door";
        PlayerPrefs.SetInt("WoodStock", 10);
        CrossPlatformInputManager.SetButtonDown("Pushed");
        Host.Step(0.1f);
        Assert.False(craft.Thing.activeSelf);
    }
}
