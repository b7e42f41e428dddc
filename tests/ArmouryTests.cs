/*
 * Drives the inventory button and the armoury menu and checks which panels, hand items and weapon
 * they leave active. Each test builds a canvas with Bind, so every empty GameObject field becomes
 * a fresh inactive UI object and each array gets the given count. Activate wakes the named roots,
 * and one 0.1 step runs their start-up before any call.
 */
using System.Linq;
using UnityEngine;
using UnityStandardAssets.Utility;
using Xunit;

public class ArmouryTests : GameTest
{
    [Fact]
    public void InventoryPanelFollowsTheShowFlagAndCategoriesSwap()
    {
        GameObject canvas = Make("Canvas"), buttonAnim = Make("InventButton", tag: "InventButton");
        Animator animator = buttonAnim.AddComponent<Animator>();
        // Four entries, so inventCatog covers indices 0 to 3, matching the four-value pattern
        // checked below.
        InventoryButton button = Bind<InventoryButton>(canvas, 4);
        Activate(canvas, buttonAnim, button.InventPanel);
        Host.Step(0.1f);
        // The panel was just activated, so finding it off after one step shows that a cleared
        // InventoryButton.show hides it; GameTest resets that static to false.
        Assert.False(button.InventPanel.activeSelf);
        button.inventButton();
        Host.Step(0.1f);
        Assert.True(button.InventPanel.activeSelf);
        Assert.False(animator.enabled);
        button.ChooseInventCatog(2);
        Assert.Equal(new[] { false, false, true, false }, button.inventCatog.Select(c => c.activeSelf));
    }

    ArmouryManager Armoury()
    {
        GameObject player = Player(), canvas = Make("Canvas");
        // Eight entries per array, enough for the indices 0, 1, 5 and 6 used below.
        ArmouryManager armoury = Bind<ArmouryManager>(canvas, 8);
        Activate(player, canvas, armoury.food1, armoury.craft1);
        Host.Step(0.1f);
        return armoury;
    }

    [Fact]
    public void EquippingSetsTheWeaponAndItsActionButton()
    {
        ArmouryManager armoury = Armoury();
        armoury.weaponInHand(1);
        Assert.Equal(PlayerBehaviour.weapons.bowAndArrow, PlayerBehaviour.CurrentWeapon);
        Assert.True(armoury.ActionButton.activeSelf);
        Assert.Single(armoury.itemsInHand, i => i.activeSelf);
        Assert.True(armoury.itemsInHand[1].activeSelf);
        Assert.True(InventoryButton.show);
        // Index 5 shows its own item but sets no weapon, so the action button goes away.
        armoury.weaponInHand(5);
        Assert.Equal(PlayerBehaviour.weapons.none, PlayerBehaviour.CurrentWeapon);
        Assert.False(armoury.ActionButton.activeSelf);
        Assert.True(armoury.itemsInHand[5].activeSelf && !armoury.itemsInHand[1].activeSelf);
    }

    [Fact]
    public void IndexSixOnlyDressesThePlayer()
    {
        ArmouryManager armoury = Armoury();
        armoury.tigerClothes = new Material();
        armoury.playerbody.AddComponent<Renderer>();
        armoury.weaponInHand(0);
        // Equipping the axe first shows that index 6 swaps the body material while the weapon and
        // the item in hand stay those of index 0.
        armoury.weaponInHand(6);
        Assert.Same(armoury.tigerClothes, armoury.playerbody.GetComponent<Renderer>().material);
        Assert.Equal(PlayerBehaviour.weapons.axe, PlayerBehaviour.CurrentWeapon);
        Assert.True(armoury.itemsInHand[0].activeSelf && !armoury.itemsInHand[6].activeSelf);
        Assert.True(InventoryButton.show);
    }

    [Fact]
    public void PagesFlip()
    {
        ArmouryManager armoury = Armoury();
        armoury.MenuPart2();
        Assert.True(armoury.food2.activeSelf && !armoury.food1.activeSelf);
        // The same call again flips back, so MenuPart2 toggles between the two pages.
        armoury.MenuPart2();
        Assert.True(armoury.food1.activeSelf && !armoury.food2.activeSelf);
        armoury.MenuCraft2();
        Assert.True(armoury.craft2.activeSelf && !armoury.craft1.activeSelf);
    }
}
