/*
 * Checks PlayerBehaviour on land and in water, together with its HUD bars, weapons and animation
 * events. The constructor adds a third person controller, a health manager with slowed bars, an
 * inventory and a CanvasManager, and places the main camera at (50, 50, 50). Start puts the player
 * at a chosen height, activates it and steps one frame. In these tests height 10 puts the player
 * in the water and 20 on land, and moving to 5 is used to end land-only actions. Buttons are
 * pressed through CrossPlatformInputManager, one frame step per press, and the static Stamina and
 * Health values are compared with the canvas bars.
 */
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;
using UnityStandardAssets.CrossPlatformInput;
using UnityStandardAssets.Utility;
using Xunit;

public class PlayerTests : GameTest
{
    readonly GameObject player;
    readonly PlayerBehaviour hero;
    readonly CanvasManager canvas;
    readonly Animator anim;

    public PlayerTests()
    {
        player = Player();
        player.AddComponent<Rigidbody>();
        player.AddComponent<ThirdPersonUserControl>();
        anim = player.GetComponent<Animator>();
        hero = Bind<PlayerBehaviour>(player);
        HealthManager health = Bind<HealthManager>(player);
        // Rate 100 slows the bars to about one unit per 100 s, so they stay out of the way during
        // these runs.
        health.hungerFallRate = health.thirstFallRate = health.healthFallRate = 100;
        Bind<InventoryManager>(player).player = player;
        GameObject hud = Make("Canvas"), cam = Make("Camera", tag: "MainCamera");
        canvas = Bind<CanvasManager>(hud);
        cam.AddComponent<Camera>();
        // An unrotated camera faces +z, so the deer later placed at (50, 50, 60) sits straight
        // ahead, 10 units away.
        cam.transform.position = new Vector3(50, 50, 50);
        Activate(hud, cam);
    }

    void Start(float height = 20)
    {
        player.transform.position = new Vector3(0, height, 0);
        Activate(player);
        Host.Step(0.1f);
    }

    void Press(string button)
    {
        CrossPlatformInputManager.SetButtonDown(button);
        Host.Step(0.1f);
    }

    [Fact]
    public void SwimmingDrainsStaminaThenHealthUntilThePlayerDrowns()
    {
        Start(10);
        // Forward 1 makes the player swim, which costs stamina: after 10 s it is about 50.
        anim.SetFloat("Forward", 1);
        Run(10);
        Assert.True(hero.swimming && FishSwimManager.isplayerSwimming);
        Assert.Equal(50f, PlayerBehaviour.Stamina, 1f);
        Assert.Equal(PlayerBehaviour.Stamina, canvas.StaminaBar.value, 1f);
        Assert.True(hero.surfaceSplash.activeSelf);
        Assert.Contains("SwimmingSound1", Played(player));
        // Once stamina is spent, the stamina prompt shows and health starts to fall, with the
        // health bar following it.
        Run(20);
        Assert.True(hero.staminapromt.activeSelf);
        Assert.Equal(PlayerBehaviour.Health, canvas.HealthBar.value, 1f);
        Assert.True(PlayerBehaviour.Health < 100);
        // After 70 s in all the player drowns: the collider is turned off and the game ends.
        Run(40);
        Assert.Equal("You lost all energy. You are drowned", TextOf(hero.DeathCause));
        Assert.False(player.GetComponent<CapsuleCollider>().enabled);
        Assert.True(hero.DeathCause.activeSelf && Objectives.GameOver);
    }

    [Fact]
    public void RestingRegainsStaminaAndLeavingTheWaterStopsTheSwimLoop()
    {
        Start(10);
        PlayerBehaviour.Stamina = 50;
        Run(1);
        // Floating without moving regains about 3 per second, from 50 to 53; the next second on
        // land brings it to about 55.
        Assert.Equal(53f, PlayerBehaviour.Stamina, 0.5f);
        player.transform.position = new Vector3(0, 20, 0);
        Run(1);
        Assert.Equal(55f, PlayerBehaviour.Stamina, 0.5f);
        // Leaving the water stops swimming, the splash and the swim audio.
        Assert.False(hero.swimming || hero.surfaceSplash.activeSelf || player.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void StarvingEndsTheGame()
    {
        PlayerPrefs.SetFloat("HealthLevel", 12);
        Start();
        // The saved 12 is expected to restore as health 30, the same as a saved thirst of 12 does
        // in the health tests.
        Assert.Equal(30, PlayerBehaviour.Health);
        player.GetComponent<HealthManager>().thirstSlider.value = 0;
        player.GetComponent<HealthManager>().hungerSlider.value = 0;
        PlayerBehaviour.Health = 0;
        // With both bars empty and no health left, the starving message and a single death trigger
        // arrive within 5.2 s.
        Run(5.2f);
        Assert.Equal("You are starved to death. Keep youself healthy next time.", TextOf(hero.DeathCause));
        Assert.Equal(new[] { "Death" }, Triggers(player));
        Assert.True(Objectives.GameOver);
    }

    [Fact]
    public void RunTogglesWalkOnLandOnly()
    {
        Start();
        Press("RunToggle");
        Assert.True(player.GetComponent<ThirdPersonUserControl>().walk);
        // A JumpLeg value of -0.3 held across two frames gives one footstep sound.
        anim.SetFloat("JumpLeg", -0.3f);
        Host.Step(0.1f);
        Host.Step(0.1f);
        Assert.Equal(new[] { "FootStep" }, Played(player));
        player.transform.position = new Vector3(0, 5, 0);
        Host.Step(0.1f);
        // In the water the toggle is ignored, so walk stays on.
        Press("RunToggle");
        Assert.True(player.GetComponent<ThirdPersonUserControl>().walk);
    }

    [Theory]
    [InlineData(PlayerBehaviour.weapons.Sword, "Sword", "SwordAttack", "SwordAttackSpin")]
    [InlineData(PlayerBehaviour.weapons.knife, "Knife", "KnifeAttack", "KnifeAttack2")]
    [InlineData(PlayerBehaviour.weapons.spear, "Spear", "SpearAttack", "SpearAttack")]
    public void EachWeaponShowsAndFiresItsTrigger(PlayerBehaviour.weapons weapon, string model, string trigger, string other)
    {
        Start();
        PlayerBehaviour.CurrentWeapon = weapon;
        // The Axe button attacks with whichever weapon is equipped. Some weapons pick between two
        // triggers, so either trigger is accepted.
        Press("Axe");
        // The held model is found through the PlayerBehaviour field whose name matches the model.
        GameObject held = (GameObject)typeof(PlayerBehaviour).GetField(model).GetValue(hero);
        Assert.True(held.activeSelf);
        Assert.True(WeaponsEffect.AnimPlaying);
        Assert.Contains(Triggers(player), t => t == trigger || t == other);
        player.transform.position = new Vector3(0, 5, 0);
        // Entering the water puts the weapon away within 0.2 s.
        Run(0.2f);
        Assert.False(held.activeSelf);
    }

    [Fact]
    public void AxeAttacksOutsideTreesAndChopsInside()
    {
        Start();
        PlayerBehaviour.CurrentWeapon = PlayerBehaviour.weapons.axe;
        Press("Axe");
        Assert.True(hero.Axe.activeSelf && anim.GetBool("attack"));
        // attackEnd is the animation event that clears the attack flag.
        player.SendMessage("attackEnd");
        Host.Step(0.1f);
        Assert.False(anim.GetBool("attack"));

        GameObject trees = Make("Trees", tag: "TreeArea");
        // Inside a TreeArea trigger the same button chops instead: the axe collider turns on, then
        // it and AnimPlaying clear within 1 s.
        player.SendMessage("OnTriggerEnter", trees.AddComponent<Collider>());
        Press("Axe");
        Host.Step(0.1f);
        Assert.True(hero.AxeCollider.activeSelf);
        Run(1);
        Assert.False(hero.AxeCollider.activeSelf || WeaponsEffect.AnimPlaying);
    }

    [Fact]
    public void BowSpendsArrowsAndTheArrowHurtsTheAimedDeer()
    {
        PlayerPrefs.SetInt("Arrows", 1);
        Start();
        GameObject deer = Make("Deer"), body = Make("Body", deer);
        deer.transform.position = new Vector3(50, 50, 60);
        body.AddComponent<Collider>();
        DeerBehaviour behaviour = deer.AddComponent<DeerBehaviour>();
        behaviour.enabled = false;
        behaviour.health = 100;
        Activate(deer);
        PlayerBehaviour.CurrentWeapon = PlayerBehaviour.weapons.bowAndArrow;
        Press("Axe");
        // A red aim means the deer is under the crosshair.
        Assert.Equal(Color.red, canvas.aim.color);
        Assert.True(hero.Bow.activeSelf && hero.Quiver.activeSelf && hero.Arrow.activeSelf && canvas.aim.gameObject.activeSelf);
        // The only arrow is spent as soon as the shot starts, and its counter reads "Arrows 0".
        Assert.Equal(0, PlayerPrefs.GetInt("Arrows"));
        Assert.Equal("Arrows 0", TextOf(player.GetComponent<InventoryManager>().craftcounter[6]));
        Assert.Equal(new[] { "ShootArrow" }, Triggers(player));
        Run(0.4f);
        Assert.Equal(new[] { "ArrowFiring" }, Played(player));
        // The FireArrow event delivers the hit, taking the deer from 100 to 0 health and hiding
        // the nocked arrow.
        player.SendMessage("FireArrow");
        Assert.Equal(0, behaviour.health);
        Assert.False(hero.Arrow.activeSelf);

        Press("Axe");
        // With no arrows left, the no-arrow prompt shows and no second ShootArrow trigger fires.
        Assert.True(hero.NoArrowPrmt.activeSelf);
        Assert.Single(Triggers(player));
    }

    [Fact]
    public void AnimationEventsSplashAndOpenTheBoxAndFlagsStopAttacks()
    {
        Start();
        hero.splashPrefab = new GameObject("Splash");
        hero.Box.AddComponent<Animator>().enabled = false;
        player.SendMessage("LeftSplash");
        // LeftSplash plays a sound and spawns the splash prefab by the next step, and the splash
        // is gone again within 1 s; OpenBox enables the box animator.
        player.SendMessage("OpenBox");
        Assert.True(hero.Box.GetComponent<Animator>().enabled);
        Assert.Equal(new[] { "swimSound" }, Played(player));
        Host.Step(0.1f);
        Assert.True(Exists("Splash(Clone)"));
        Run(1);
        Assert.False(Exists("Splash(Clone)"));
        // These set and clear the static attack-stop flags on both LionBehaviour and
        // ZombieBehaviour.
        hero.stoplionattack();
        Assert.True(LionBehaviour.attackstop && ZombieBehaviour.attackstop);
        hero.startlionattack();
        Assert.False(LionBehaviour.attackstop || ZombieBehaviour.attackstop);
    }
}
