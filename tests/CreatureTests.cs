/*
 * Checks the animal and trap scripts against a player at (100, 0, 100) whose PlayerBehaviour is
 * disabled. Beast gives each creature a NavMeshAgent with stopping distance 0.5, an Animation, two
 * clips per clip field, walk points (5,0,0) and (0,0,5) and a run point (-10,0,0), then wakes it.
 * Spawned drops are found by their "(Clone)" names.
 */
using System.Linq;
using UnityEngine;
using UnityStandardAssets.Utility;
using Xunit;

public class CreatureTests : GameTest
{
    readonly GameObject player;

    public CreatureTests()
    {
        player = Player();
        player.transform.position = new Vector3(100, 0, 100);
        PlayerBehaviour hero = player.AddComponent<PlayerBehaviour>();
        hero.enabled = false;
        hero.DeathCause = Ui("DeathCause");
        Activate(player);
    }

    /// <summary>
    /// Reads the numbers as x,z pairs, so Points(5, 0, 0, 5) gives (5,0,0) and (0,0,5).
    /// </summary>
    static Transform[] Points(params float[] xz) =>
        Enumerable.Range(0, xz.Length / 2).Select(n => new GameObject("Point") { transform = { position = new Vector3(xz[2 * n], 0, xz[2 * n + 1]) } }.transform).ToArray();

    static T Beast<T>(bool attacks = false) where T : MonoBehaviour, new()
    {
        GameObject go = Make(typeof(T).Name);
        go.AddComponent<NavMeshAgent>().stoppingDistance = 0.5f;
        go.AddComponent<Animation>();
        T beast = go.AddComponent<T>();
        // Fields are looked up by name, so a creature lacking one is skipped. The walking field
        // gets clips walking and walking2, and without attacks the attacking field gets an empty
        // array.
        foreach (string clips in new[] { "idle", "walking", "running", "death", "attacking" })
            typeof(T).GetField(clips)?.SetValue(beast, clips == "attacking" && !attacks ? new AnimationClip[0] : new[] { new AnimationClip { name = clips }, new AnimationClip { name = clips + "2" } });
        typeof(T).GetField("walkPoints")?.SetValue(beast, Points(5, 0, 0, 5));
        typeof(T).GetField("runPoints")?.SetValue(beast, Points(-10, 0));
        Activate(go);
        Host.Step(0.1f);
        return beast;
    }

    static float X(Component c) => c.transform.position.x;

    [Fact]
    public void DeerPatrolsWithPausesFleesAndLeavesMeat()
    {
        DeerBehaviour deer = Beast<DeerBehaviour>();
        Run(5);
        // By about 5 s the deer is within 0.6 of x 5 and pausing on an idle clip. It is still
        // there at 9 s, and by 11 s it is walking toward (0,0,5).
        Assert.True(X(deer) > 4.4f && deer.waitDuringPatrol);
        Assert.Contains(new[] { "idle", "idle2" }, deer.GetComponent<Animation>().IsPlaying);
        Run(4);
        Assert.True(X(deer) > 4.4f);
        Run(2);
        Assert.True(deer.transform.position.z > 0.5f);
        Assert.True(deer.GetComponent<Animation>().IsPlaying("walking"));

        // A player 12 units away makes it run at speed 4, its x falling below 4 within a second.
        player.transform.position = deer.transform.position + new Vector3(12, 0, 0);
        Run(1);
        Assert.True(deer.run && deer.agent.speed == 4);
        Assert.True(deer.GetComponent<Animation>().IsPlaying("running"));
        Assert.True(X(deer) < 4);

        deer.health = 0;
        Host.Step(0.1f);
        Assert.True(deer.GetComponent<Animation>().IsPlaying("death"));
        Assert.Equal(new[] { "missionComplete", "DeerDeath" }, Played(player).OrderByDescending(n => n));
        Run(3.1f);
        // A destroyed Unity object compares as false, so this shows the deer is gone after 3.1 s,
        // with meat spawned in its place.
        Assert.False(deer);
        Assert.True(Exists("Meat(Clone)"));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void AtTheEndOfItsFlightTheDeerEndsTheGameOrAttacks(bool attacks)
    {
        DeerBehaviour deer = Beast<DeerBehaviour>(attacks);
        deer.target = player.transform;
        // With the player as target at (0,0,12), the flight has ended by 4 s. A deer without
        // attacking clips ends the game; one with them attacks, sets runTarget to 1 and heads for
        // the player.
        player.transform.position = new Vector3(0, 0, 12);
        Run(4);
        Assert.Equal(!attacks, Objectives.GameOver);
        Assert.Equal(attacks, deer.attack);
        Assert.Equal(attacks ? 1 : 0, deer.runTarget);
        if (attacks) Assert.Equal(player.transform.position, deer.agent.destination);
    }

    [Fact]
    public void LionChasesWoundsAndLeavesItsSkin()
    {
        LionBehaviour lion = Beast<LionBehaviour>(true);
        player.transform.position = new Vector3(15, 0, 0);
        Run(1);
        Assert.Equal(player.transform.position, lion.agent.destination);
        Assert.True(X(lion) > 3);
        // Health 30 less one wound gives 10, so a lion wound costs 20.
        PlayerBehaviour.Health = 30;
        lion.gameObject.SendMessage("WoundFromLion");
        Assert.Equal(10, PlayerBehaviour.Health);
        Assert.StartsWith("You were hunted", TextOf(player.GetComponent<PlayerBehaviour>().DeathCause));
        Assert.Equal(new[] { "lionAttack" }, Played(player));
        Assert.Equal(new[] { "FallDown" }, Triggers(player));
        Assert.True(Exists("BloodEffect2(Clone)"));

        lion.health = 0;
        // 6.2 s after death the lion is gone and the skin has spawned; the next test pins that
        // moment between 5.9 and 6.2 s.
        Run(6.2f);
        Assert.False(lion);
        Assert.True(Exists("TigerSkin(Clone)"));
    }

    [Fact]
    public void LionKilledOnPatrolStaysWhereItFellThenLeavesItsSkin()
    {
        LionBehaviour lion = Beast<LionBehaviour>();
        Run(2);
        lion.health = 0;
        Host.Step(0.1f);
        Assert.True(lion.GetComponent<Animation>().IsPlaying("death2"));
        // Killed on patrol, the lion plays death2, and its position after 5.9 s must still equal
        // where it fell.
        Vector3 fell = lion.transform.position;
        Run(5.8f);
        Assert.Equal(fell, lion.transform.position);
        Run(0.3f);
        Assert.False(lion);
        Assert.True(Exists("TigerSkin(Clone)"));
    }

    [Fact]
    public void StoppedAttacksLeaveThePlayerAlone()
    {
        LionBehaviour lion = Beast<LionBehaviour>(true);
        // Both static attackstop flags are set before the zombie wakes, so the zombie never leaves
        // the origin and the lion does not run.
        LionBehaviour.attackstop = ZombieBehaviour.attackstop = true;
        ZombieBehaviour zombie = Beast<ZombieBehaviour>();
        player.transform.position = new Vector3(10, 0, 0);
        Run(1);
        Assert.False(lion.run);
        Assert.Equal(Vector3.zero, zombie.transform.position);
    }

    [Fact]
    public void ZombieChasesThePlayerUntilItsHealthIsGone()
    {
        ZombieBehaviour zombie = Beast<ZombieBehaviour>();
        // Health starts at 100, so taking 100 away removes the zombie within one step.
        Assert.Equal(100, zombie.health);
        Run(2);
        Assert.True(zombie.transform.position.z > 4);
        zombie.health -= 100;
        Host.Step(0.1f);
        Assert.False(zombie);
    }

    [Fact]
    public void FishWanderAndTheWhaleSwallowsASwimmer()
    {
        GameObject fish = Make("Fish"), whale = Make("Whale");
        fish.AddComponent<FishSwimManager>().fishspeedMax = 1;
        whale.AddComponent<AudioSource>();
        FishSwimManager big = Bind<FishSwimManager>(whale);
        big.iswhale = true;
        whale.transform.position = player.transform.position + new Vector3(10, 0, 0);
        Activate(fish, whale);
        Host.Step(0.1f);
        // Set only after the first step. Within 12 s the fish has moved and turned, and the whale
        // faces the player; a dot product above 0.99 means within about 8 degrees.
        FishSwimManager.isplayerSwimming = true;
        Run(12);
        Assert.NotEqual(Vector3.zero, fish.transform.position);
        Assert.NotEqual(0f, fish.transform.rotation.y);
        Assert.True(Vector3.Dot(whale.transform.forward, (player.transform.position - whale.transform.position).normalized) > 0.99f);

        // Entering the whale's trigger ends the game within 3.1 s with the swallowed message, and
        // the whale's AudioSource has played two clips.
        whale.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
        Run(3.1f);
        Assert.StartsWith("You were swallowed", TextOf(big.DeathCause));
        Assert.True(big.DeathCause.activeSelf && Objectives.GameOver);
        Assert.Equal(2, whale.GetComponent<AudioSource>().played.Count);
    }

    [Fact]
    public void NetTrapCatchesThePlayer()
    {
        GameObject trap = Make("Trap");
        TrapScript net = Bind<TrapScript>(trap);
        Activate(trap, net.net, net.GolNet, net.playerPos);
        // Set after waking; the trap parents the player to playerPos and puts it at (3,0,3).
        net.playerPos.transform.position = new Vector3(3, 0, 3);
        Host.Step(0.1f);
        Assert.False(net.GolNet.activeSelf);
        trap.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
        Assert.True(!net.net.activeSelf && net.GolNet.activeSelf);
        Assert.Same(net.playerPos.transform, player.transform.parent);
        Assert.Equal(new Vector3(3, 0, 3), player.transform.position);
        Assert.Equal(new[] { "Trapped" }, Triggers(player));
        Assert.StartsWith("You were trapped", TextOf(player.GetComponent<PlayerBehaviour>().DeathCause));
        Run(3.1f);
        Assert.True(net.GolNet.transform.position.y > 0.5f);
        Assert.True(Objectives.GameOver);
    }

    [Fact]
    public void HuntTrapHoldsWhateverEntersAndEndsThePlayer()
    {
        GameObject trap = Make("HuntTrap"), deer = Make("Deer");
        HuntTrap hunt = Bind<HuntTrap>(trap);
        deer.AddComponent<Collider>();
        Activate(trap, deer, hunt.net, hunt.Closednet);
        Host.Step(0.1f);
        // A deer entering is held at TrappedPos and closes the net without ending the game; only
        // the player ends it.
        trap.SendMessage("OnTriggerEnter", deer.GetComponent<Collider>());
        Assert.Same(hunt.TrappedPos.transform, deer.transform.parent);
        Assert.True(!hunt.net.activeSelf && hunt.Closednet.activeSelf);
        Run(2.1f);
        Assert.False(Objectives.GameOver);
        trap.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
        Run(2.1f);
        Assert.Equal(new[] { "Trapped" }, Triggers(player));
        Assert.True(Objectives.GameOver);
    }
}
