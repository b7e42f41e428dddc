/*
 * Exercises the hunger, thirst and health bars of a player built in the constructor, where hunger
 * and thirst fall at rate 2, health at rate 5 and hunger and thirst top out at 100. Each test
 * seeds PlayerPrefs before calling Start, which activates the player and steps one frame, then
 * advances time with Run and reads the sliders, the static PlayerBehaviour.Health and the animator
 * triggers and sounds recorded on the player. Setting Objectives.LevelClear or GameOver is checked
 * to freeze the drain.
 */
using UnityEngine;
using UnityStandardAssets.Utility;
using Xunit;

public class HealthTests : GameTest
{
    readonly GameObject player;
    readonly HealthManager health;
    readonly InventoryManager inventory;

    public HealthTests()
    {
        player = Player();
        health = Bind<HealthManager>(player);
        // The expected values show a bar losing one unit per rate-many seconds: 10 s at rate 2
        // takes hunger from 100 to 95.
        health.hungerFallRate = health.thirstFallRate = 2;
        health.healthFallRate = 5;
        health.maxHunger = health.maxThirst = 100;
        inventory = Bind<InventoryManager>(player);
    }

    /// <summary>
    /// The tests write PlayerPrefs before calling this, so the saved levels are in place when the
    /// player is activated.
    /// </summary>
    void Start()
    {
        Activate(player);
        Host.Step(0.1f);
    }

    [Fact]
    public void SavedLevelsRestoreAndBarsDrainUntilTheLevelClears()
    {
        PlayerPrefs.SetFloat("ThirstLevel", 12);
        Start();
        // Hunger has no saved key here and starts full, while the saved thirst of 12 is expected
        // to show as 30.
        Assert.Equal(100, health.hungerSlider.value, 0);
        Assert.Equal(30, health.thirstSlider.value, 0);
        Run(10);
        Assert.Equal(95, health.hungerSlider.value, 0);
        Assert.Equal(25, health.thirstSlider.value, 0);
        // Once the level is clear, the thirst bar holds at 25 through another 10 s.
        Objectives.LevelClear = true;
        Run(10);
        Assert.Equal(25, health.thirstSlider.value, 0);
    }

    [Fact]
    public void EmptyBarsDrainHealthTwiceAsFastWhenBothAreEmpty()
    {
        Start();
        health.thirstSlider.value = 0;
        Run(10);
        // Health rate 5 over 10 s with one empty bar costs 2 points; with both bars empty the next
        // 10 s cost 4, from 98 to 94.
        Assert.Equal(98, PlayerBehaviour.Health, 1);
        health.hungerSlider.value = 0;
        Run(10);
        Assert.Equal(94, PlayerBehaviour.Health, 1);
        Objectives.GameOver = true;
        Run(10);
        Assert.Equal(94, PlayerBehaviour.Health, 1);
    }

    [Theory]
    [InlineData("EatFruit", "FruitStock", 20)]
    [InlineData("EatFish", "FishStock", 30)]
    [InlineData("EatMeat", "MeatStock", 50)]
    public void FoodSpendsStockAndFillsHunger(string eat, string key, int gain)
    {
        // A stock of 2 lets the test see exactly one unit spent.
        PlayerPrefs.SetInt(key, 2);
        Start();
        health.hungerSlider.value = 40;
        // Eating is expected to put the equipped axe away.
        PlayerBehaviour.CurrentWeapon = PlayerBehaviour.weapons.axe;
        player.SendMessage(eat);
        Assert.Equal(1, PlayerPrefs.GetInt(key));
        Assert.Equal(40 + gain, health.hungerSlider.value, 1);
        Assert.Equal(PlayerBehaviour.weapons.none, PlayerBehaviour.CurrentWeapon);
        Assert.True(InventoryButton.show);
        Assert.Equal(new[] { "Eat" }, Triggers(player));
        Assert.Equal(new[] { "Eating" }, Played(player));
        // Only one of the three counters has to read "1", so the same check serves each food.
        Assert.Contains(new[] { inventory.fruitcntr, inventory.fishcntr, inventory.meatcntr }, c => TextOf(c) == "1");
    }

    [Fact]
    public void WaterAndMedicineNeedStockAndRaiseTheirStat()
    {
        Start();
        // With no stock yet these calls are expected to do nothing, so no trigger is recorded.
        health.DrinkWater();
        health.DrinkMedic();
        Assert.Empty(Triggers(player));
        PlayerPrefs.SetInt("WaterStock", 1);
        PlayerPrefs.SetInt("MedicStock", 1);
        health.thirstSlider.value = 50;
        PlayerBehaviour.Health = 50;
        health.DrinkWater();
        health.DrinkMedic();
        // Water and medicine each add 20, taking thirst and health from 50 to 70.
        Assert.Equal(70, health.thirstSlider.value, 1);
        Assert.Equal(70, PlayerBehaviour.Health, 1);
        Assert.Equal("0", TextOf(inventory.watercntr));
        Assert.Equal("0", TextOf(inventory.mediccntr));
        Assert.True(health.waterbottle.activeSelf && health.medicbottle.activeSelf && MyCamAction.Action);
        // The bottles and camera action stay on right after drinking and are gone by 5.1 s.
        Run(5.1f);
        Assert.False(health.waterbottle.activeSelf || health.medicbottle.activeSelf || MyCamAction.Action);
    }

    [Fact]
    public void DeathPlaysOnceThenTheGameIsOver()
    {
        Start();
        health.CharacterDeath();
        // The second call must not replay the death trigger.
        health.CharacterDeath();
        Assert.Equal(new[] { "Death" }, Triggers(player));
        // Game over comes between 4.9 and 5.1 s after death.
        Run(4.9f);
        Assert.False(Objectives.GameOver);
        Run(0.2f);
        Assert.True(Objectives.GameOver);
    }
}
