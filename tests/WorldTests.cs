/*
 * Drives gameplay scripts through GameTest's helpers: each test builds objects, binds scripts,
 * activates them, plays the player's collider into their trigger messages, advances time, and then
 * checks object state, PlayerPrefs and static flags. The player from the constructor is shared by
 * every step of a test. Static values such as PlayerBehaviour.Health, Objectives.LevelClear and
 * RaycastManager.playeronTerrain, along with PlayerPrefs, are read and set directly. Because of
 * this, tests set the values they rely on before they act.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Xunit;

public class WorldTests : GameTest
{
    readonly GameObject player;

    public WorldTests()
    {
        player = Player();
        Activate(player);
    }

    /// <summary>
    /// Passes the player's Collider as the message argument, so the script sees the player itself;
    /// the message name can be changed to test stay and exit handlers.
    /// </summary>
    void Enter(GameObject trigger, string message = "OnTriggerEnter") => trigger.SendMessage(message, player.GetComponent<Collider>());

    [Theory]
    [InlineData("GoFishing")]
    [InlineData("FishBBQ")]
    [InlineData("TakeAndComplete")]
    public void FishingBbqAndTakingClearTheLevelInTenSeconds(string kind)
    {
        GameObject spot = Make(kind);
        // The three spot scripts are chosen by kind. The variable is typed Component, so the F
        // helper below reads their like-named fields by reflection.
        Component script = kind == "GoFishing" ? Bind<GoFishing>(spot) : kind == "FishBBQ" ? Bind<FishBBQ>(spot) : Bind<TakeAndComplete>(spot);
        GameObject F(string field) => (GameObject)script.GetType().GetField(field).GetValue(script);
        // HUD and MainObjec start active so the later assertion can show that entering hides them.
        Activate(spot, F("HUD"), F("MainObjec"));
        // Health starts at 40 so FishBBQ raising it to 100 can be told apart from the other kinds,
        // which leave it at 40.
        PlayerBehaviour.Health = 40;
        Enter(spot);
        Assert.True(player.GetComponent<Animator>().GetBool("Fishing"));
        Assert.True(F("GerneralPrompt").activeSelf && F("ObjecInHand").activeSelf && MyCamAction.Action);
        Assert.False(F("HUD").activeSelf || F("MainObjec").activeSelf);
        Assert.Equal(kind == "GoFishing" ? 5 : 0, PlayerPrefs.GetInt("FishStock"));
        Assert.Equal(kind == "FishBBQ" ? 100 : 40, PlayerBehaviour.Health);
        Assert.Contains(kind == "GoFishing" ? "Five more Fish" : kind == "FishBBQ" ? "Fish BBQ" : "Objective Acquired", TextOf(F("GerneralPrompt")));
        // The two runs put the level clear between 9.9 and 10.1 seconds after entering.
        Run(9.9f);
        Assert.False(Objectives.LevelClear);
        Run(0.2f);
        Assert.True(Objectives.LevelClear);
    }

    /// <summary>The aim's RaycastManager facing terrain, with the canvas's armoury and the player's inventory.</summary>
    RaycastManager Placing(out ArmouryManager armoury, out InventoryManager inventory, out GameObject terrain)
    {
        // The player stays inactive while the inventory is bound. It is then activated together
        // with aim and canvas, after the RaycastManager fields are assigned.
        player.SetActive(false);
        inventory = Bind<InventoryManager>(player);
        GameObject aim = Make("Aim"), canvas = Make("Canvas");
        // A tagged terrain with a collider at z = 3, straight ahead of the aim, gives the ray
        // something to hit.
        terrain = new GameObject("Terrain") { tag = "Terrain" };
        terrain.transform.position = new Vector3(0, 0, 3);
        terrain.AddComponent<Collider>();
        armoury = Bind<ArmouryManager>(canvas, 8);
        RaycastManager placing = Bind<RaycastManager>(aim);
        placing.Canvas = canvas;
        placing.Player = player;
        placing.campfire = new GameObject("Campfire");
        placing.HuntTrap = new GameObject("HuntTrap");
        Activate(player, aim, canvas);
        return placing;
    }

    [Fact]
    public void FireAndTrapsArePlacedOnTerrain()
    {
        // The starting counts are chosen so placing behaves differently per item. One fire drops
        // to 0 and disables its button. Two traps drop to 1 and the button stays usable. Skin at 5
        // shows that an unrelated counter is unchanged.
        PlayerPrefs.SetInt("Fire", 1);
        PlayerPrefs.SetInt("Traps", 2);
        PlayerPrefs.SetInt("Skin", 5);
        RaycastManager placing = Placing(out ArmouryManager armoury, out InventoryManager inventory, out GameObject terrain);
        Activate(armoury.itemsInHand[5]);
        Host.Step(0.1f);
        Assert.True(RaycastManager.playeronTerrain && placing.placefire.activeSelf && !placing.PlaceAtrap.activeSelf);
        // The held fire item is moved to 2.5 on z, short of the terrain hit at z = 3, and raised
        // to 0.3.
        Assert.Equal(new Vector3(0, 0.3f, 2.5f), armoury.itemsInHand[5].transform.position);
        placing.PlaceFire();
        Assert.False(armoury.itemsInHand[5].activeSelf);
        // Exactly one campfire clone is spawned at the held item's position.
        Assert.Equal(new Vector3(0, 0.3f, 2.5f), Object.FindObjectsOfType<Transform>().Single(t => t.name == "Campfire(Clone)").position);
        Assert.Equal(0, PlayerPrefs.GetInt("Fire"));
        Assert.Equal(" 0", TextOf(inventory.craftcounter[1]));
        Assert.False(inventory.armouryItem[5].GetComponent<Button>().interactable);

        armoury.itemsInHand[7].SetActive(true);
        Host.Step(0.1f);
        Assert.True(placing.PlaceAtrap.activeSelf);
        placing.PlaceHuntTrap();
        Assert.Equal(1, PlayerPrefs.GetInt("Traps"));
        Assert.Equal(" 1", TextOf(inventory.craftcounter[3]));
        Assert.Equal(" 5", TextOf(inventory.craftcounter[2]));
        Assert.True(inventory.armouryItem[7].GetComponent<Button>().interactable);

        // Retagging the hit object as Water clears the terrain flag and hides both place buttons.
        terrain.tag = "Water";
        Host.Step(0.1f);
        Assert.False(RaycastManager.playeronTerrain || placing.placefire.activeSelf || placing.PlaceAtrap.activeSelf);
    }

    [Fact]
    public void WithNothingInHandOnTerrainBothPlaceButtonsAreHidden()
    {
        // Fire starts at 2, so one remains after placing. The buttons must still hide because
        // nothing is left in hand.
        PlayerPrefs.SetInt("Fire", 2);
        RaycastManager placing = Placing(out ArmouryManager armoury, out _, out _);
        armoury.weaponInHand(5);
        Host.Step(0.1f);
        Assert.True(placing.placefire.activeSelf);
        placing.PlaceFire();
        Host.Step(0.1f);
        Assert.True(RaycastManager.playeronTerrain);
        Assert.False(placing.placefire.activeSelf || placing.PlaceAtrap.activeSelf);
    }

    [Fact]
    public void MinimapIconsFollowTheirOwnersFromThePlayer()
    {
        // Worked example: the hut is offset (3, -4) from the player in x and z. Map scale 2 gives
        // (6, -8), and adding the map's (100, 100) gives the icon position (106, 92).
        player.transform.position = new Vector3(10, 0, 10);
        GameObject map = Make("MiniMap"), hut = Make("Hut");
        map.transform.position = new Vector3(100, 100, 0);
        map.AddComponent<MiniMapController>().mapScale = 2;
        hut.AddComponent<makeMapObject>().image = Ui("Icon").GetComponent<Image>();
        hut.transform.position = new Vector3(13, 0, 6);
        Activate(map, hut);
        Host.Step(0.1f);
        Assert.Equal("Icon(Clone)", map.transform.GetChild(0).name);
        Assert.Equal(new Vector3(106, 92, 0), map.transform.GetChild(0).position);
        // Deactivating the owner must also remove its icon from the map.
        hut.SetActive(false);
        Host.Step(0.1f);
        Assert.Equal(0, map.transform.childCount);
    }

    [Fact]
    public void ReachingAPointPlaysTheMissionSound()
    {
        GameObject point = Make("Point"), other = new GameObject("Deer");
        Collider area = point.AddComponent<Collider>();
        LocationReachedScript location = point.AddComponent<LocationReachedScript>();
        Activate(point);
        Host.Step(0.1f);
        // After one step the script has turned the point's collider into a trigger.
        Assert.True(area.isTrigger);
        // A collider that does not belong to the player must not mark the point as reached.
        point.SendMessage("OnTriggerEnter", other.AddComponent<Collider>());
        Assert.False(location.reached);
        Enter(point);
        Assert.True(location.reached);
        SoundManager sounds = player.GetComponent<SoundManager>();
        sounds.DrinkingSound();
        sounds.EatingSound();
        sounds.HurtingSound();
        // The mission sound from reaching the point plays first, followed by the three sound calls
        // in the order they were made.
        Assert.Equal(new[] { "missionComplete", "Drinking", "Eating", "Hurting" }, Played(player));
    }

    [Fact]
    public void TimedHelpersRemoveHideAndUnparent()
    {
        GameObject soon = Make("Soon"), late = Make("Late"), hide = Make("Hide"), rock = Make("Rock"), holder = Make("Holder"), boat = Make("Boat", holder);
        soon.AddComponent<DestroymeSoon>();
        late.AddComponent<DestroyMe>();
        hide.AddComponent<HideMe3sec>();
        CapsuleCollider stone = rock.AddComponent<CapsuleCollider>();
        rock.AddComponent<TriggerColRock>();
        NullParent unparent = holder.AddComponent<NullParent>();
        unparent.Target = boat;
        unparent.waitTime = 4;
        // The holder is turned 90 degrees so an identity rotation later shows the boat's rotation
        // was reset, not inherited.
        holder.transform.Rotate(new Vector3(0, 90, 0));
        Activate(soon, late, hide, rock, holder);
        // Cumulative times are 2.1 s (soon destroyed), 3.1 s (hide inactive) and 5.3 s (rock and
        // boat changes). 5.3 s is past the 4 s waitTime. A further 15 s makes 20.3 s, by which
        // late and rock are gone.
        Run(2.1f);
        Assert.False(soon);
        Run(1);
        Assert.False(hide.activeSelf);
        Run(2.2f);
        Assert.True(stone.isTrigger);
        Assert.Equal(0.45f, stone.radius);
        Assert.Null(boat.transform.parent);
        Assert.Equal(Quaternion.identity, boat.transform.rotation);
        Assert.True(late && rock);
        Run(15);
        Assert.False(late || rock);
    }

    [Fact]
    public void TeleportRainAndTheAxeReminder()
    {
        GameObject door = Make("Door"), roof = Make("Roof"), reminder = Make("Reminder"), button = Make("InventButton", tag: "InventButton"), rain = Make("Rain", player);
        door.AddComponent<ChangePos>().TargetPos = Make("Target").transform;
        door.GetComponent<ChangePos>().TargetPos.position = new Vector3(7, 0, 7);
        NoRainScript shelter = roof.AddComponent<NoRainScript>();
        shelter.RainPrefab = rain;
        shelter.StaticRainPos = Make("Still");
        shelter.StaticRainPos.transform.position = new Vector3(0, 30, 0);
        Animator buttonAnim = button.AddComponent<Animator>();
        PlayerBehaviour hero = player.AddComponent<PlayerBehaviour>();
        // The behaviour is disabled, but its Axe and NoArrowPrmt fields remain available for the
        // reminder to use.
        hero.enabled = false;
        hero.Axe = Make("Axe");
        hero.NoArrowPrmt = Ui("Prompt");
        reminder.AddComponent<InventoryReminder>();
        Activate(door, roof, reminder, button);
        Host.Step(0.1f);
        // After the first step the reminder has switched off the inventory button's animator.
        Assert.False(buttonAnim.enabled);

        Enter(door);
        Assert.Equal(new Vector3(7, 0, 7), player.transform.position);
        // Staying under the roof detaches the rain and parks it at the static point; exiting puts
        // it back under the player.
        Enter(roof, "OnTriggerStay");
        Assert.Null(rain.transform.parent);
        Assert.Equal(new Vector3(0, 30, 0), rain.transform.position);
        Enter(roof, "OnTriggerExit");
        Assert.Same(player.transform, rain.transform.parent);

        Enter(reminder);
        Assert.Equal("Get Axe from your armoury and cut the tree", TextOf(hero.NoArrowPrmt));
        Assert.True(hero.NoArrowPrmt.activeSelf && buttonAnim.GetBool("StartAnim"));
        // After 5.1 seconds the reminder has turned the button's StartAnim flag off again.
        Run(5.1f);
        Assert.False(buttonAnim.GetBool("StartAnim"));
    }
}
