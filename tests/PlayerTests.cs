/*
 * Tests for the player controller built in a fresh scene, covering mouse look, walking, jumping,
 * the frozen intro state and unfreezing, F10 camera switching, the fade-in overlay and footstep
 * sounds. Player builds the whole rig on a floor and runs one frame, and Unfrozen adds the
 * unfreezeRift message. Every test then drives the static Input axes and presses, advances 0.1 s
 * frames and checks transforms, velocities, camera flags, Animator states or PlayerPrefs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests : SceneTest
{
    // The player as the scene holds it, standing on a floor, after its first frame: its own intro
    // Animator, a "Camera" child, two Rift cameras and a head-bob Animator.
    static PlayerController Player()
    {
        // Input is static and outlives each test, so axes left set by an earlier test are zeroed
        // before the rig is built.
        foreach (string axis in new[] { "Horizontal", "Vertical", "Mouse X", "Mouse Y" })
        {
            Input.SetAxis(axis, 0);
        }
        GameObject body = new GameObject("Player");
        // The 2-high box centred at y 1 has its bottom at y 0, which is the top of the 1-thick
        // floor centred at y -0.5, so the player starts touching the ground.
        body.transform.position = new Vector3(0, 1, 0);
        body.AddComponent<Rigidbody>();
        body.AddComponent<BoxCollider>().size = new Vector3(1, 2, 1);
        body.AddComponent<Animator>();
        PlayerController player = body.AddComponent<PlayerController>();
        player.t = new Texture2D(1, 1);
        player.fadeDuration = 1;
        player.regularMainCamera = Child(body, "Camera").AddComponent<Camera>();
        foreach (string name in new[] { "CameraLeft", "CameraRight" })
        {
            GameObject rift = Child(body, name);
            rift.AddComponent<Camera>();
            rift.AddComponent<OVRCamera>().freezeRotation = true;
        }
        Child(body, "HeadBob").AddComponent<Animator>();
        GameObject floor = new GameObject("floor");
        floor.transform.position = new Vector3(0, -0.5f, 0);
        floor.AddComponent<BoxCollider>().size = new Vector3(20, 1, 20);
        // One frame lets the new components run their first update before a test starts changing
        // input.
        Frames(1);
        return player;
    }

    static PlayerController Unfrozen()
    {
        PlayerController player = Player();
        player.SendMessage("unfreezeRift", SendMessageOptions.RequireReceiver);
        return player;
    }

    [Fact]
    public void WalksLooksAndJumps()
    {
        PlayerController player = Unfrozen();
        // This is the first Animator found in the player's hierarchy, and its state is checked
        // below as "headBob" while walking and "Stopped" on a jump.
        Animator headBob = player.GetComponentsInChildren<Animator>()[0];

        Input.SetAxis("Mouse X", 90);
        Input.SetAxis("Mouse Y", -30);
        Frames(1);
        Vector3 look = player.regularMainCamera.transform.forward;
        // A yaw of 90 with a pitch 30 degrees down gives a forward of (cos 30, -sin 30) along x,
        // that is 0.866 and -0.5.
        Assert.Equal(0.866f, look.x, 3);
        Assert.Equal(-0.5f, look.y, 3);

        Input.SetAxis("Mouse X", 0);
        Input.SetAxis("Mouse Y", 0);
        Input.SetAxis("Vertical", 1);
        Frames(10);
        // After turning to face +x, ten 0.1 s frames are one second of walking, so the player
        // covers 4 units along x and none along z.
        Assert.Equal(4f, player.transform.position.x, 3);
        Assert.Equal(0f, player.transform.position.z, 3);
        Assert.Equal("headBob", headBob.state);

        Input.SetAxis("Vertical", 0);
        Input.Press("Jump");
        Frames(1);
        Assert.Equal("Stopped", headBob.state);
        Assert.Equal(player.jumpSpeed, player.rigidbody.velocity.y);
    }

    [Fact]
    public void FrozenPlayerIgnoresInput()
    {
        // Without unfreezeRift the player stays frozen, so five frames of movement, look and jump
        // input must change nothing.
        PlayerController player = Player();
        Input.SetAxis("Vertical", 1);
        Input.SetAxis("Mouse X", 90);
        Input.Press("Jump");

        Frames(5);

        Assert.Equal(0f, player.transform.position.z);
        Assert.Equal(0f, player.transform.rotation.eulerAngles.y);
        Assert.Equal(0f, player.rigidbody.velocity.y);
    }

    [Fact]
    public void PitchStopsStraightDownAndUp()
    {
        PlayerController player = Unfrozen();

        // A pitch far past straight down must stop with forward.y at -1, and a larger swing back
        // must stop at 1 rather than wrapping over.
        Input.SetAxis("Mouse Y", -200);
        Frames(1);
        Assert.Equal(-1f, player.regularMainCamera.transform.forward.y, 3);

        Input.SetAxis("Mouse Y", 400);
        Frames(1);
        Assert.Equal(1f, player.regularMainCamera.transform.forward.y, 3);
    }

    [Fact]
    public void NoJumpOffTheGround()
    {
        PlayerController player = Unfrozen();
        // The bottom of the collider is now at y 4, well above the floor top at 0, so the player
        // is not grounded on this frame.
        player.transform.position = new Vector3(0, 5, 0);

        Input.Press("Jump");
        Frames(1);

        Assert.False(player.grounded);
        Assert.Equal(0f, player.rigidbody.velocity.y);
    }

    static bool[] CamerasOn(PlayerController player)
    {
        // The enabled flags follow the order GetComponentsInChildren returns, which the asserts
        // expect to be the regular camera, then left, then right.
        return player.GetComponentsInChildren<Camera>().Select(c => c.enabled).ToArray();
    }

    [Fact]
    public void F10SwitchesBetweenRegularAndRiftCamerasAndIsRemembered()
    {
        PlayerPrefs.SetString("riftEnabled", "False");
        PlayerController player = Player();
        Assert.Equal(new[] { true, false, false }, CamerasOn(player));

        Input.Press(KeyCode.F10);
        Frames(1);

        Assert.Equal(new[] { false, true, true }, CamerasOn(player));
        Assert.Equal("True", PlayerPrefs.GetString("riftEnabled", null));
        // A second player built in the same scene reads the stored "True" back from PlayerPrefs,
        // so the choice lasts beyond the first player.
        Assert.True(Player().enableRift);
    }

    [Fact]
    public void UnfreezeHandsControlToThePlayerFromWhereTheIntroLeftIt()
    {
        PlayerController player = Player();
        // The yaw set here stands in for where the intro left the player, and unfreezing must keep
        // it instead of resetting it.
        player.transform.rotation = Quaternion.Euler(0, 45, 0);

        player.SendMessage("unfreezeRift", SendMessageOptions.RequireReceiver);
        Frames(1);

        Assert.All(player.GetComponentsInChildren<OVRCamera>(), c => Assert.False(c.freezeRotation));
        Assert.False(player.isFrozen);
        Assert.Null(player.GetComponent<Animator>());
        Assert.Equal(45f, player.transform.rotation.eulerAngles.y, 3);
    }

    [Fact]
    public void FadeInOverlayClearsOverFadeDuration()
    {
        Player();
        Assert.Equal(1f, GUI.color.a);

        Frames(5);

        // The five frames of 0.1 s after setup are half of the one-second fadeDuration, so the
        // overlay alpha has dropped from 1 to 0.5.
        Assert.Equal(0.5f, GUI.color.a, 3);
    }

    [Fact]
    public void StepAndScuffPlayAClipOfTheirOwn()
    {
        GameObject feet = new GameObject("feet");
        AudioSource source = feet.AddComponent<AudioSource>();
        RandomSound sound = feet.AddComponent<RandomSound>();
        AudioClip step = new AudioClip(), scuff = new AudioClip();
        // Each array holds a single clip, so the random pick is fixed and the played list shows
        // which array each message drew from.
        sound.stepSounds = new[] { step };
        sound.scuffSounds = new[] { scuff };
        Frames(1);

        feet.SendMessage("Step", SendMessageOptions.RequireReceiver);
        feet.SendMessage("Scuff", SendMessageOptions.RequireReceiver);

        Assert.Equal(new[] { step, scuff }, source.played);
    }
}
