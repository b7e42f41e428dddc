/*
 * Checks the camera scripts and the scene scripts that swap the follow camera, the action camera
 * and the HUD. Load switches the build index before anything wakes, so start-up code sees that
 * scene. SendMessage plays the part of the engine's trigger and animation-event calls.
 */
using UnityEngine;
using UnityStandardAssets.Utility;
using Xunit;

public class CameraTests : GameTest
{
    [Fact]
    public void ActionCameraOrbitsWithoutSmoothFollowAndFollowsOtherwise()
    {
        // Index 3 is an ordinary level, so the action flag starts off and SmoothFollow stays on
        // until the test raises the flag itself.
        Load(3);
        GameObject cam = Make("Camera"), target = Make("Target");
        SmoothFollow follow = cam.AddComponent<SmoothFollow>();
        cam.AddComponent<MyCamAction>().target = target;
        cam.transform.position = new Vector3(10, 0, 0);
        Activate(cam, target);
        Host.Step(0.1f);
        Assert.False(MyCamAction.Action);
        Assert.True(follow.enabled);

        MyCamAction.Action = true;
        Run(1);
        Assert.False(follow.enabled);
        // The camera starts 10 units along x from a target that never moves. A distance of 10, to
        // three places, after a second of action shows it orbits at a fixed radius, and z below -1
        // shows it has swung round.
        Assert.Equal(10, Vector3.Distance(cam.transform.position, target.transform.position), 3);
        Assert.True(cam.transform.position.z < -1);
    }

    [Theory]
    [InlineData(1, false)]
    [InlineData(17, true)]
    public void ActionCameraStartsOnInTheMenuAndTheLastScene(int buildIndex, bool action)
    {
        // ScenesInBuild puts the main menu at 0, so 1 is the first level.
        Load(buildIndex);
        GameObject cam = Make("Camera");
        cam.AddComponent<SmoothFollow>();
        cam.AddComponent<MyCamAction>().target = cam;
        Activate(cam);
        Host.Step(0.1f);
        Assert.Equal(action, MyCamAction.Action);
    }

    [Fact]
    public void MenuCameraWakesThePlayerAndOrbits()
    {
        GameObject cam = Make("Camera"), player = Make("Player");
        player.AddComponent<Animator>();
        MenuCam menuCam = cam.AddComponent<MenuCam>();
        menuCam.target = player;
        menuCam.Player = player;
        cam.transform.position = new Vector3(0, 0, 5);
        Activate(cam, player);
        // After a second the player's animator holds exactly one trigger, WakeUp, and x above 1
        // shows the camera has moved round from its start at z 5.
        Run(1);
        Assert.Equal(new[] { "WakeUp" }, Triggers(player));
        Assert.True(cam.transform.position.x > 1);
    }

    [Fact]
    public void EndClipAndAnimationEventsSwapCamerasAndHud()
    {
        GameObject player = Player(), clip = Make("EndClip"), anim = Make("Anim");
        ShowEndClip end = Bind<ShowEndClip>(clip);
        StartStopAnim stop = Bind<StartStopAnim>(anim);
        Activate(player, clip, anim, stop.beforeAnimObjectet, stop.AfterAnimObject);
        Host.Step(0.1f);
        Assert.True(end.NormalCam.activeSelf && end.HUD.activeSelf && !end.ActionCam.activeSelf);
        Assert.False(stop.AfterAnimObject.activeSelf);
        clip.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
        Assert.True(!end.NormalCam.activeSelf && !end.HUD.activeSelf && end.ActionCam.activeSelf);

        // Animation events in order: StartAction raises the action flag and hides the HUD,
        // shipwreckingPlayer fires FallDown on the player, and StopAction swaps the before and
        // after objects.
        anim.SendMessage("StartAction");
        Assert.True(MyCamAction.Action);
        Assert.False(stop.HUD.activeSelf);
        anim.SendMessage("shipwreckingPlayer");
        Assert.Equal(new[] { "FallDown" }, Triggers(player));
        anim.SendMessage("StopAction");
        Assert.True(stop.AfterAnimObject.activeSelf && !stop.beforeAnimObjectet.activeSelf);
        // Within 3.1 s after StopAction the HUD returns and the action flag clears again.
        Run(3.1f);
        Assert.True(stop.HUD.activeSelf);
        Assert.False(MyCamAction.Action);
    }

    [Fact]
    public void LastSceneCarriesThePlayerOnTheShipAndClearsTheGame()
    {
        GameObject player = Player(), ship = Make("Ship"), trigger = Make("Trigger"), animated = Make("Animated");
        Animator shipAnimator = ship.AddComponent<Animator>();
        shipAnimator.enabled = false;
        LastMissionShip last = Bind<LastMissionShip>(ship);
        last.Player = player;
        animated.AddComponent<Animator>().enabled = false;
        trigger.AddComponent<AnimTrigger>().AnimatedObjec = animated;
        Activate(player, ship, trigger, last.HUD, last.CamNormal, last.CamAction);
        Host.Step(0.1f);
        Assert.False(last.CamAction.activeSelf);

        trigger.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
        Assert.Equal(1, player.transform.position.x, 3);
        Assert.True(animated.GetComponent<Animator>().enabled);
        Assert.False(trigger.activeSelf);

        // With isLastScene raised, one step is expected to parent the player to the ship and turn
        // off the HUD and normal camera. It should also turn on the action camera and ship
        // animator, and clear the flag again.
        LastMissionShip.isLastScene = true;
        Host.Step(0.1f);
        Assert.Same(ship.transform, player.transform.parent);
        Assert.True(!last.HUD.activeSelf && !last.CamNormal.activeSelf && last.CamAction.activeSelf && shipAnimator.enabled);
        Assert.False(LastMissionShip.isLastScene);
        ship.SendMessage("GameCompleted");
        Assert.True(Objectives.LevelClear);
    }
}
