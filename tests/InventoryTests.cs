/*
 * Covers picking up, crafting and saved stock in the InventoryManager on a player that also
 * carries a HealthManager. Items are tagged objects with a collider, and Enter sends their trigger
 * messages to the player. The tag decides which pick button appears, and the matching pick method
 * adds a fixed amount to a PlayerPrefs stock key, updates its counter text and shows a prompt.
 * Recipes zero the stock keys they need on success and set the crafted key. Short stock shows
 * alertnostock instead, and crafting a one-off item again shows alertcrafted. Counts, prompts and
 * button states are read straight from the manager's fields.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Xunit;

public class InventoryTests : GameTest
{
    readonly GameObject player;
    readonly InventoryManager inventory;

    public InventoryTests()
    {
        player = Player();
        inventory = Bind<InventoryManager>(player);
        inventory.player = player;
        HealthManager health = Bind<HealthManager>(player);
        // At rate 100 the bars lose about one unit per 100 s, so health stays put during these
        // short tests.
        health.hungerFallRate = health.thirstFallRate = health.healthFallRate = 100;
    }

    GameObject Item(string tag)
    {
        // The tag doubles as the name and decides which button and handler the player uses.
        GameObject item = Make(tag, tag: tag);
        item.AddComponent<Collider>();
        Activate(item);
        return item;
    }

    /// <summary>
    /// The default message is trigger entry; water is detected with OnTriggerStay, and leaving an
    /// item uses OnTriggerExit.
    /// </summary>
    void Enter(GameObject item, string message = "OnTriggerEnter") => player.SendMessage(message, item.GetComponent<Collider>());

    /// <summary>
    /// Parses comma-separated "Key=n" pairs and writes each as an int, overwriting earlier values;
    /// "WoodStock=1,MetalStock=1" sets both keys to 1. A pair without "=", a number that int.Parse
    /// rejects or an empty string throws.
    /// </summary>
    static void Stock(string pairs)
    {
        foreach (string[] kv in pairs.Split(',').Select(p => p.Split('=')))
            PlayerPrefs.SetInt(kv[0], int.Parse(kv[1]));
    }

    [Fact]
    public void PickingFruitStocksItAndHidesIt()
    {
        Activate(player);
        Host.Step(0.1f);
        GameObject fruit = Item("Fruit");
        Enter(fruit);
        Assert.True(inventory.PickButton[0].activeSelf);
        inventory.pickFruit();
        // A single pick adds 3 fruit, and the counter and prompt show the same number.
        Assert.Equal(3, PlayerPrefs.GetInt("FruitStock"));
        Assert.Equal("3", TextOf(inventory.fruitcntr));
        Assert.Equal("3 Fruits added to your Food Catagory", TextOf(inventory.Prompt));
        Assert.True(inventory.Prompt.activeSelf);
        Assert.False(inventory.PickButton[0].activeSelf);
        Assert.Equal(1, Objectives.FruitCollect);
        Assert.Equal(new[] { "TakeItem" }, Triggers(player));
        // After 0.9 s the picked fruit is hidden while the newly entered wood stays visible.
        GameObject wood = Item("Wood");
        Enter(wood);
        Run(0.9f);
        Assert.False(fruit.activeSelf);
        Assert.True(wood.activeSelf);

        // Leaving the fruit hides every pick button, including the one the wood showed.
        Enter(fruit, "OnTriggerExit");
        Assert.DoesNotContain(inventory.PickButton, b => b.activeSelf);
    }

    [Theory]
    [InlineData("Medic", 2, "pickMedic", "MedicStock", 3)]
    [InlineData("Stones", 3, "pickStones", "StoneStock", 5)]
    [InlineData("Wood", 4, "pickWood", "WoodStock", 5)]
    [InlineData("Rope", 5, "pickRope", "RopeStock", 3)]
    [InlineData("Metal", 6, "pickMetal", "MetalStock", 3)]
    [InlineData("Meat", 7, "pickMeat", "MeatStock", 3)]
    [InlineData("Fish", 8, "pickFish", "FishStock", 1)]
    [InlineData("Skin", 9, "pickSkin", "SkinStock", 1)]
    [InlineData("DryGrass", 10, "pickDryGrass", "DryGrassStock", 3)]
    public void EachItemHasItsButtonAndAmount(string tag, int button, string pick, string key, int amount)
    {
        // Starting at 1 shows that picking adds to the stock instead of setting it, so stones go
        // from 1 to 6.
        PlayerPrefs.SetInt(key, 1);
        Activate(player);
        Host.Step(0.1f);
        Enter(Item(tag));
        Assert.True(inventory.PickButton[button].activeSelf);
        player.SendMessage(pick);
        Assert.Equal(1 + amount, PlayerPrefs.GetInt(key));
        Assert.False(inventory.PickButton[button].activeSelf);
        Assert.True(inventory.Prompt.activeSelf);
    }

    [Fact]
    public void SeedsAndCraftPointsOpenTheirWays()
    {
        Activate(player);
        Host.Step(0.1f);
        GameObject seeds = Item("Seeds");
        Enter(seeds);
        // Seeds are taken as soon as they are entered, with no pick button, and hidden at once.
        Assert.Equal(1, Objectives.seedsCollect);
        Assert.False(seeds.activeSelf);
        Assert.Equal("Seeds taken! now go to plantation area", TextOf(inventory.Prompt));

        Enter(Item("HomeCP"));
        // The home point unlocks armoury button 9 and shows the craft prompt, which hides again
        // within about 3 s. The raft point then unlocks button 8 with the same prompt.
        Assert.True(inventory.armouryItem[9].GetComponent<Button>().interactable && inventory.CraftHomePrompt.activeSelf);
        Run(3.1f);
        Assert.False(inventory.CraftHomePrompt.activeSelf);
        Enter(Item("RaftCP"));
        Assert.True(inventory.armouryItem[8].GetComponent<Button>().interactable && inventory.CraftHomePrompt.activeSelf);
    }

    [Fact]
    public void BuiltShackAndStairsNoLongerPrompt()
    {
        // This is exactly the shack recipe, so craftShack succeeds and sets ShackHome.
        Stock("WoodStock=40,RopeStock=4,MetalStock=5");
        Activate(player);
        Host.Step(0.1f);
        inventory.craftShack();
        PlayerPrefs.SetInt("Stairs", 1);
        // Both buttons are turned off so the test can see whether the craft points turn them back
        // on.
        inventory.armouryItem[10].GetComponent<Button>().interactable = inventory.armouryItem[11].GetComponent<Button>().interactable = false;
        Enter(Item("ShackCP"));
        Enter(Item("StairsCP"));
        Assert.False(inventory.CraftHomePrompt.activeSelf);
        Assert.False(inventory.armouryItem[10].GetComponent<Button>().interactable || inventory.armouryItem[11].GetComponent<Button>().interactable);

        // Clearing ShackHome makes the shack point prompt and enable button 10 again, so the saved
        // key is what holds the prompt back.
        PlayerPrefs.SetInt("ShackHome", 0);
        Enter(Item("ShackCP"));
        Assert.True(inventory.CraftHomePrompt.activeSelf && inventory.armouryItem[10].GetComponent<Button>().interactable);
    }

    [Fact]
    public void TheBowlIsMadeThenFilledWithWater()
    {
        inventory.waterobjective = false;
        Activate(player);
        Host.Step(0.1f);
        Enter(Item("WaterBowl"));
        Assert.True(inventory.PickButton[11].activeSelf);
        inventory.BowlGlow.SetActive(true);
        // Making the bowl hides its button and glow and fires PlantTree. HasBowl, the bowl to fill
        // and armoury button 12 follow about 2 s later.
        inventory.ShowWaterBowl();
        Assert.False(inventory.PickButton[11].activeSelf || inventory.BowlGlow.activeSelf);
        Assert.Contains("PlantTree", Triggers(player));
        Run(2.1f);
        Assert.Equal(1, PlayerPrefs.GetInt("HasBowl"));
        Assert.True(inventory.waterBowltoFill.activeSelf && inventory.armouryItem[12].GetComponent<Button>().interactable);

        GameObject water = Item("Water");
        // Water is detected while the player stays in its trigger, not on entry.
        Enter(water, "OnTriggerStay");
        Assert.True(inventory.PickButton[1].activeSelf);
        inventory.pickWater();
        Assert.Equal(1, PlayerPrefs.GetInt("WaterStock"));
        Assert.Equal("1", TextOf(inventory.watercntr));
        Assert.False(water.activeSelf);
        Assert.Equal("water added to your inventory", TextOf(inventory.Prompt));
        Enter(Item("Fruit"));
        Run(5.1f);
        // By 5.1 s after it was taken, the picked water shows again.
        Assert.True(water.activeSelf);
    }

    [Fact]
    public void WaterWithoutTheBowlOnlyPrompts()
    {
        Activate(player);
        Host.Step(0.1f);
        GameObject water = Item("Water");
        Enter(water, "OnTriggerStay");
        // Without HasBowl the player is told to craft a bowl. With HasBowl set but no bowl taken
        // from the armoury, a red prompt appears and the pick button stays hidden.
        Assert.Equal("Craft the water bowl from mud", TextOf(inventory.Prompt));
        PlayerPrefs.SetInt("HasBowl", 1);
        Enter(water, "OnTriggerStay");
        Assert.Equal("take the bowl from armoury", TextOf(inventory.Prompt));
        Assert.Equal(Color.red, inventory.Prompt.GetComponent<Text>().color);
        Assert.False(inventory.PickButton[1].activeSelf);
    }

    [Fact]
    public void BubblesAddWaterThatIsDrunk()
    {
        Activate(player);
        Host.Step(0.1f);
        HealthManager health = player.GetComponent<HealthManager>();
        health.thirstSlider.value = 50;
        player.SendMessage("StartBubbles");
        // Starting bubbles is expected to leave 4 waters in stock. Ending them drinks one, from 4
        // to 3, and adds 20 to thirst, from 50 to 70.
        Assert.Equal(4, PlayerPrefs.GetInt("WaterStock"));
        Assert.True(inventory.WaterBubbles.activeSelf && inventory.Prompt.activeSelf);
        player.SendMessage("EndBubbles");
        Assert.False(inventory.WaterBubbles.activeSelf || inventory.Prompt.activeSelf);
        Assert.Equal(3, PlayerPrefs.GetInt("WaterStock"));
        Assert.Equal(70, health.thirstSlider.value, 1);
        Assert.True(InventoryManager.WaterFound);
    }

    [Fact]
    public void CraftingAnAxeSpendsStockAndUnlocksIt()
    {
        Stock("WoodStock=1,MetalStock=1");
        Activate(player);
        Host.Step(0.1f);
        inventory.ChooseTobeCrafted(0);
        Assert.True(inventory.CraftPanels[0].activeSelf);
        // Choosing a recipe shows only its own panel.
        Assert.Single(inventory.CraftPanels, p => p.activeSelf);
        inventory.craftAxe();
        Assert.Equal(0, PlayerPrefs.GetInt("WoodStock") + PlayerPrefs.GetInt("MetalStock"));
        Assert.Equal(1, PlayerPrefs.GetInt("Axe"));
        Assert.True(inventory.armouryItem[0].GetComponent<Button>().interactable);
        Assert.False(inventory.CraftPanels[0].activeSelf);
        Assert.True(inventory.alertcraftitsc.activeSelf);
        // The success alert clears within 1.1 s, which the recipe theory relies on between its
        // attempts.
        Run(1.1f);
        Assert.False(inventory.alertcraftitsc.activeSelf);
        Assert.True(InventoryButton.show);
    }

    [Theory]
    [InlineData("craftAxe", "WoodStock=1,MetalStock=1", "Axe=1", 0, -1, null)]
    [InlineData("craftKnife", "WoodStock=1,MetalStock=1", "Knife=1", 3, -1, null)]
    [InlineData("craftBow", "RopeStock=1,WoodStock=2", "Bow=1,Arrows=3", 1, -1, null)]
    [InlineData("craftSword", "MetalStock=2,WoodStock=1", "Sword=1", 2, -1, null)]
    [InlineData("craftSpear", "WoodStock=1,MetalStock=1", "Spear=1", 4, 0, "Crafted 1")]
    [InlineData("craftFire", "DryGrassStock=1,WoodStock=4,StoneStock=2", "Fire=1", 5, 1, "Crafted 1")]
    [InlineData("craftShirt", "SkinStock=1", "Skin=1", 6, 2, "Crafted 1")]
    [InlineData("craftTraps", "RopeStock=4", "Traps=1", 7, 3, "Crafted 1")]
    [InlineData("craftRaft", "RopeStock=5,WoodStock=10", "Raft=1", -1, 4, " 1")]
    [InlineData("craftHome", "MetalStock=10,WoodStock=20,StoneStock=40", "WoodHome=1", -1, -1, null)]
    [InlineData("craftShack", "MetalStock=5,WoodStock=40,RopeStock=4", "ShackHome=1", -1, -1, null)]
    [InlineData("craftStairs", "MetalStock=3,WoodStock=20", "Stairs=1", -1, 5, "Crafted 1")]
    [InlineData("craftArrow", "WoodStock=1", "Arrows=3", -1, 6, "Arrows 3")]
    public void EachRecipeSpendsItsStockOrAlertsWhenShort(string craft, string needs, string makes, int armoury, int counter, string counted)
    {
        // Stocks the full recipe, then takes one from its first key so the first attempt falls one
        // short.
        Stock(needs);
        string[] keys = needs.Split(',').Select(p => p.Split('=')[0]).ToArray();
        PlayerPrefs.SetInt(keys[0], PlayerPrefs.GetInt(keys[0]) - 1);
        Activate(player);
        Host.Step(0.1f);
        player.SendMessage(craft);
        Assert.True(inventory.alertnostock.activeSelf);
        // A failed craft must leave each crafted key at 0.
        Assert.Equal(makes.Split(',').Select(p => 0), makes.Split(',').Select(p => PlayerPrefs.GetInt(p.Split('=')[0])));

        Run(1.1f);
        // Stock overwrites, so this refills the recipe to exactly what it needs.
        Stock(needs);
        player.SendMessage(craft);
        Assert.True(inventory.alertcraftitsc.activeSelf);
        // Success spends each needed key to 0 and sets each crafted key. The bow row, for example,
        // ends with RopeStock and WoodStock at 0, Bow at 1 and Arrows at 3.
        Assert.All(keys, k => Assert.Equal(0, PlayerPrefs.GetInt(k)));
        Assert.All(makes.Split(',').Select(p => p.Split('=')), kv => Assert.Equal(int.Parse(kv[1]), PlayerPrefs.GetInt(kv[0])));
        if (armoury >= 0) Assert.True(inventory.armouryItem[armoury].GetComponent<Button>().interactable);
        // Counted items show their count in a craftcounter text; the raft's text has no label and
        // reads only " 1".
        if (counter >= 0) Assert.Equal(counted, TextOf(inventory.craftcounter[counter]));

        Run(1.1f);
        Stock(needs);
        player.SendMessage(craft);
        // The one-off rows have no counter and an armoury index below 4: axe, knife, bow, sword,
        // home and shack. For these a third craft shows alertcrafted and leaves the restocked
        // first key unspent, while the repeatable rows spend it again.
        bool oneOff = armoury < 4 && counter < 0;
        Assert.Equal(oneOff, inventory.alertcrafted.activeSelf);
        Assert.Equal(oneOff, PlayerPrefs.GetInt(keys[0]) > 0);
    }

    [Fact]
    public void BowCraftedInMissionSixCountsForItsObjective()
    {
        // Loads mission 6's scene, where crafting the bow counts toward bigTasks.
        Load(6);
        Stock("WoodStock=2,RopeStock=1");
        Activate(player);
        Host.Step(0.1f);
        inventory.craftBow();
        Assert.Equal(1, Objectives.bigTasks);
    }

    [Fact]
    public void SavedCraftsAreCountedAndUnlockedOnLoad()
    {
        Stock("Axe=1,Spear=2,Traps=1,Arrows=4,WoodStock=7");
        Activate(player);
        // These are read right after activation, with no frame step. The saved Spear and Arrows
        // show in counters 0 and 6, and the saved Axe, Spear and Traps unlock armoury buttons 0, 4
        // and 7.
        Assert.Equal("7", TextOf(inventory.woodcntr));
        Assert.Equal(" 2", TextOf(inventory.craftcounter[0]));
        Assert.Equal(" 4", TextOf(inventory.craftcounter[6]));
        Assert.Equal(new[] { true, false, false, false, true, false, false, true },
            inventory.armouryItem.Take(8).Select(b => b.GetComponent<Button>().interactable));
    }
}
