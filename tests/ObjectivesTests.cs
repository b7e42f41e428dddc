/*
 * Plays out mission objectives on a player placed in a loaded mission scene. Mission saves that
 * mission as the progress, loads its scene, sets up a disabled PlayerBehaviour and fills each
 * public LocationReachedScript field of Objectives with a fresh trigger point. Reach then enters
 * any of these points by sending it the player's collider. The tests set the static Objectives
 * counters or reach points and advance time, checking that LevelClear turns on only after the
 * mission's delay and that MissionCompleted moves to the next mission. Mission may be called more
 * than once in a test, each time loading a new scene and player.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using UnityStandardAssets.Utility;
using Xunit;

public class ObjectivesTests : GameTest
{
    GameObject player;

    /// <summary>Mission N's scene: build index N, named "scene N-1", with the player and its points.</summary>
    Objectives Mission(int mission)
    {
        PlayerPrefs.SetInt("MissionCompleted", mission);
        Load(mission);
        player = Player();
        player.AddComponent<Rigidbody>();
        PlayerBehaviour behaviour = player.AddComponent<PlayerBehaviour>();
        behaviour.enabled = false;
        // The behaviour stays disabled but holds the player's Animator and Rigidbody, the same
        // components the raft test reads for speed and the kayak flag.
        behaviour.anim = player.GetComponent<Animator>();
        behaviour.body = player.GetComponent<Rigidbody>();
        Objectives objectives = Bind<Objectives>(player);
        // Each public field of type LocationReachedScript gets its own object, named after the
        // field, with a collider and a Marker child.
        foreach (FieldInfo f in typeof(Objectives).GetFields())
            if (f.FieldType == typeof(LocationReachedScript))
            {
                GameObject point = Make(f.Name);
                point.AddComponent<Collider>();
                Make("Marker", point);
                f.SetValue(objectives, point.AddComponent<LocationReachedScript>());
                Activate(point);
            }
        Activate(player, objectives.playerOar, objectives.oar, objectives.RaftObject);
        Host.Step(0.1f);
        return objectives;
    }

    void Reach(LocationReachedScript point) => point.gameObject.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());

    [Fact]
    public void FruitMissionClearsAfterItsDelayAndUnlocksTheNext()
    {
        Objectives objectives = Mission(4);
        Assert.Equal("Find Some Fruit to eat. Be Careful of Traps", objectives.CurrentObjective);
        // Four fruit clear mission 4 between 4.9 and 5.2 s.
        Objectives.FruitCollect = 4;
        Run(4.9f);
        Assert.False(Objectives.LevelClear);
        Run(0.3f);
        Assert.True(Objectives.LevelClear);
        // Progress moves from the saved 4 to 5.
        Assert.Equal(5, PlayerPrefs.GetInt("MissionCompleted"));
    }

    [Theory]
    [InlineData(1, 5f)]
    [InlineData(2, 10f)]
    [InlineData(3, 5f)]
    [InlineData(5, 5f)]
    [InlineData(6, 5f)]
    [InlineData(7, 5f)]
    [InlineData(8, 2f)]
    [InlineData(13, 5f)]
    [InlineData(15, 5f)]
    [InlineData(16, 5f)]
    [InlineData(21, 1f)]
    [InlineData(27, 3f)]
    public void EachObjectiveClearsTheLevelOnceMet(int mission, float delay)
    {
        Objectives o = Mission(mission);
        // Waiting past the delay with nothing met shows that the mission does not clear on its
        // own.
        Run(delay + 0.5f);
        Assert.False(Objectives.LevelClear);
        switch (mission)
        {
            case 1: Reach(o.Cave); break;
            // Mission 2 needs both the water point and WaterFound.
            case 2: Reach(o.WaterPoint); InventoryManager.WaterFound = true; break;
            case 3: Reach(o.Cave); break;
            case 5: Objectives.WoodCollect = 3; Objectives.MetalCollect = 1; break;
            case 6: Objectives.WoodCollect = 3; Objectives.RopeCollect = 1; Objectives.bigTasks = 1; break;
            case 7: Objectives.HuntKills = 1; break;
            // Mission 8 accepts 20 stones; the short-conditions test shows that 19 only prompts.
            case 8: PlayerPrefs.SetInt("StoneStock", 20); Reach(o.level7); break;
            case 13: Objectives.seedsCollect = 1; Reach(o.level12PlantArea); break;
            case 15: Objectives.PredatorKills = 1; break;
            case 16: Reach(o.levelcompletePoint); break;
            case 21: Reach(o.destination); break;
            case 27: Reach(o.destination); break;
        }
        // The clear must land within 0.3 s either side of the delay: it has not happened at delay
        // - 0.3 but has by delay + 0.3.
        Run(delay - 0.3f);
        Assert.False(Objectives.LevelClear);
        Run(0.6f);
        Assert.True(Objectives.LevelClear);
        // Mission set MissionCompleted to the mission number, so clearing raises it by one, for
        // example from 8 to 9.
        Assert.Equal(mission + 1, PlayerPrefs.GetInt("MissionCompleted"));
        // Each animation plays and each objective counts once, though the point stays reached.
        Assert.Equal(Triggers(player).Distinct(), Triggers(player));
        Assert.True(o.objectivesCompleted <= 1);
    }

    [Fact]
    public void ShortConditionsPromptInsteadOfClearing()
    {
        Objectives o = Mission(6);
        Objectives.WoodCollect = 3;
        Objectives.RopeCollect = 1;
        // Mission 6 with its wood and rope but no bigTasks prompts the player to craft the bow.
        Host.Step(0.1f);
        Assert.Equal("Craft Bow and Arrows from Craft panel in Inventory", TextOf(o.GeneralPromt));

        o = Mission(8);
        PlayerPrefs.SetInt("StoneStock", 19);
        Reach(o.level7);
        Host.Step(0.1f);
        Assert.StartsWith("Acquire the Required Resources", TextOf(o.GeneralPromt));

        o = Mission(13);
        Reach(o.level12PlantArea);
        Run(6);
        // Reaching the plant area without seeds brings up the seeds prompt and leaves the level
        // open after 6 s.
        Assert.StartsWith("Get Seeds", TextOf(o.GeneralPromt));
        Assert.True(o.GeneralPromt.activeSelf);
        Assert.False(Objectives.LevelClear);
    }

    [Fact]
    public void RestAtHomeShowsItsObjectiveBeforeThePointIsReached()
    {
        Objectives o = Mission(20);
        // The rest objective already shows before the home point is reached.
        Assert.Equal("Go back to your home and take some rest", o.CurrentObjective);
        Reach(o.levelcompletePoint);
        Run(5.2f);
        Assert.True(Objectives.LevelClear);
        Assert.Equal(new[] { "Sleep" }, Triggers(player));
    }

    [Fact]
    public void ReplayingAnEarlierMissionKeepsProgress()
    {
        Mission(4);
        // Progress that is already past this mission, 9 against 4, is kept when the level clears
        // instead of being lowered to 5.
        PlayerPrefs.SetInt("MissionCompleted", 9);
        Objectives.LevelClear = true;
        Host.Step(0.1f);
        Assert.Equal(9, PlayerPrefs.GetInt("MissionCompleted"));
    }

    [Fact]
    public void RaftIsRowedToItsDestinationAndTheKeyTaken()
    {
        Objectives o = Mission(22);
        // The raft seat is at x = 5; once aboard, the player is moved there within 2 s and carries
        // the raft as a child.
        o.PlayerRaftPosition.transform.position = new Vector3(5, 0, 0);
        Reach(o.raft);
        Host.Step(0.1f);
        Assert.True(o.playerOar.activeSelf && !o.oar.activeSelf);
        Assert.Contains("Crawl", Triggers(player));
        Run(2);
        Assert.True(player.GetComponent<Animator>().GetBool("kayak"));
        Assert.Equal(5, player.transform.position.x, 3);
        Assert.Same(player.transform, o.RaftObject.transform.parent);

        // Full forward input gives a speed of 3 along z.
        CrossPlatformInputManager.SetAxis("Vertical", 1);
        Host.Step(0.1f);
        Assert.Equal(3, player.GetComponent<Rigidbody>().velocity.z, 3);
        Reach(o.destination);
        Host.Step(0.1f);
        Assert.False(player.GetComponent<Animator>().GetBool("kayak"));
        // At the destination the raft is detached and the oars swap back.
        Assert.Null(o.RaftObject.transform.parent);
        Assert.True(!o.playerOar.activeSelf && o.oar.activeSelf);

        Reach(o.levelcompletePoint);
        Run(1.2f);
        Assert.Contains("TakeItem", Triggers(player));
        Assert.True(Objectives.LevelClear);
    }

    [Fact]
    public void ChestGivesArrowsAndTheBow()
    {
        Objectives o = Mission(23);
        Reach(o.levelcompletePoint);
        Host.Step(0.1f);
        Assert.Contains("OpenLid", Triggers(player));
        // The chest grants 15 arrows and the bow, and the level clears within 10.1 s.
        Assert.Equal(15, PlayerPrefs.GetInt("Arrows"));
        Assert.Equal(1, PlayerPrefs.GetInt("Bow"));
        Run(10.1f);
        Assert.True(Objectives.LevelClear);
    }

    [Fact]
    public void LastMissionStartsTheShipScene()
    {
        Objectives o = Mission(30);
        Reach(o.destination);
        Host.Step(0.1f);
        // Reaching the last mission's destination sets the static ship scene flag.
        Assert.True(LastMissionShip.isLastScene);
    }
}
