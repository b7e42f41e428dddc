/*
 * Drives hit handling by sending collision and trigger messages directly: axe blows on a tree
 * trunk, melee blows on deer, lion and zombie body parts, and axe blows on rocks. The tests raise
 * the static WeaponsEffect.AnimPlaying before each blow that should count. The tree's first blow
 * is sent without it and leaves health unchanged, and the melee test shows that a counted hit
 * clears the flag. Results are read back from health fields, from spawned clones found by name and
 * from sounds played on the player.
 */
using System.Linq;
using UnityEngine;
using UnityStandardAssets.Utility;
using Xunit;

public class HitTests : GameTest
{

    [Fact]
    public void AxeSwingsFellTheTreeWhichGivesWood()
    {
        GameObject player = Player(), cam = Make("Camera", tag: "MainCamera"), root = Make("Tree"), trunk = Make("Trunk", Make("Model", root));
        cam.AddComponent<Camera>();
        TreesHealth tree = Bind<TreesHealth>(trunk);
        tree.WoodPieces = new GameObject("WoodPieces");
        Activate(player, cam, root, tree.glow);
        Host.Step(0.1f);
        // A bare collision whose collider is tagged Axe stands in for the swing.
        var hit = new Collision { collider = new GameObject("Axe") { tag = "Axe" }.AddComponent<Collider>() };
        trunk.SendMessage("OnCollisionEnter", hit);
        // This first blow lands without AnimPlaying set, so health stays at 100.
        Assert.Equal(100, tree.Health);
        for (int n = 0; n < 7; n++)
        {
            WeaponsEffect.AnimPlaying = true;
            trunk.SendMessage("OnCollisionEnter", hit);
        }
        // Seven counted blows taking health from 100 to -5 mean 15 per blow.
        Assert.Equal(-5, tree.Health);
        Host.Step(0.1f);
        Assert.NotNull(tree.TreeTrunk.GetComponent<Rigidbody>());
        Assert.False(tree.glow.activeSelf);
        Assert.Equal(0, tree.h.fillAmount);
        // Distinct and OrderBy let the three fall sounds be compared whatever their order or
        // repeats. woodCut is left out here and counted on its own, once per counted blow.
        Assert.Equal(new[] { "falling", "missionComplete", "treeFalling" }, Played(player).Distinct().Where(n => n != "woodCut").OrderBy(n => n));
        Assert.Equal(7, Played(player).Count(n => n == "woodCut"));
        Run(7);
        // Unity's bool conversion is false for a destroyed object, so this shows the tree root is
        // removed within 7 s.
        Assert.False(root);
        Assert.True(Exists("WoodPieces(Clone)"));
    }

    [Theory]
    [InlineData("Body", typeof(DeerBehaviour), 10)]
    [InlineData("Head", typeof(DeerBehaviour), 30)]
    [InlineData("LionBody", typeof(LionBehaviour), 10)]
    [InlineData("LionHead", typeof(LionBehaviour), 30)]
    [InlineData("ZombieHead", typeof(ZombieBehaviour), 30)]
    [InlineData("ZombieBody", typeof(ZombieBehaviour), 70)]
    public void MeleeHitsTakeHealthWithBlood(string part, System.Type animal, int damage)
    {
        GameObject weapon = Make("Sword"), beast = Make("Beast");
        beast.AddComponent<NavMeshAgent>();
        // The animal type is only known at runtime, so the generic AddComponent is built by
        // reflection, and the public health field is reached the same way.
        var behaviour = (Behaviour)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(animal).Invoke(beast, null);
        behaviour.enabled = false;
        animal.GetField("health").SetValue(behaviour, 100);
        Collider body = Make(part, beast, part).AddComponent<Collider>();
        weapon.AddComponent<WeaponsEffect>();
        Activate(weapon, beast);
        Host.Step(0.1f);
        WeaponsEffect.AnimPlaying = true;
        weapon.SendMessage("OnTriggerEnter", body);
        // The second message arrives after the first hit has cleared AnimPlaying, so only one hit
        // of damage is expected.
        weapon.SendMessage("OnTriggerEnter", body);
        Assert.Equal(100 - damage, animal.GetField("health").GetValue(behaviour));
        Assert.False(WeaponsEffect.AnimPlaying);
        Assert.True(Exists("BloodEffect2(Clone)"));
    }

    [Fact]
    public void EveryFourthRockHitDropsStones()
    {
        GameObject axe = Make("Axe");
        WeaponsEffect effect = axe.AddComponent<WeaponsEffect>();
        Collider rock = new GameObject("Rock") { tag = "Rocks" }.AddComponent<Collider>();
        Activate(axe);
        Host.Step(0.1f);
        for (int n = 1; n <= 4; n++)
        {
            Assert.False(Exists("Stones(Clone)"));
            WeaponsEffect.AnimPlaying = true;
            axe.SendMessage("OnTriggerEnter", rock);
            // rockHit runs 1, 2, 3 and wraps to 0 on the fourth blow, the one that drops stones;
            // sparks spawn on each of the four blows.
            Assert.Equal(n % 4, effect.rockHit);
        }
        Assert.True(Exists("Stones(Clone)"));
        Assert.Equal(4, Object.FindObjectsOfType<Transform>().Count(t => t.name == "sparks(Clone)"));
    }
}
