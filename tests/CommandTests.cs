/*
 * Checks the command scripts that sit on a switch: a MouseClick camera raycasts at the switch on a
 * click, and each command then acts on the objects carrying its affectedTag, lighting, rotating,
 * healing, hiding or destroying them or stopping their flicker. Each test builds its scene with
 * helpers inherited from SceneTest and runs one frame so Start has run. It then sends the message
 * by a click or directly with SendMessage and steps more frames to check gradual changes against
 * their rate settings. Where a switch holds both a cmd script and a plain one (HealRoom,
 * LightRoom, RotateObjects), both are expected to answer the same message.
 */
using UnityEngine;
using Xunit;

public class CommandTests : SceneTest
{
    // A camera at the origin looking along z, and a switch three units ahead of it.
    static GameObject Switch(float distance, out MouseClick click)
    {
        click = new GameObject("Camera").AddComponent<MouseClick>();
        click.distance = distance;
        GameObject target = new GameObject("switch");
        target.transform.position = new Vector3(0, 0, 3);
        // A 1-unit box centred at z 3 spans z 2.5 to 3.5, so a ray from the origin meets it at
        // 2.5: a reach of 5 hits it and a reach of 2 falls short.
        target.AddComponent<BoxCollider>();
        return target;
    }

    /// <summary>
    /// Two materials are needed because the heal test reads the alpha of the second.
    /// </summary>
    static Renderer Painted(Component c)
    {
        Renderer renderer = c.gameObject.AddComponent<Renderer>();
        renderer.materials = new[] { new Material(), new Material() };
        return renderer;
    }

    /// <summary>
    /// Sends a command's message straight to the switch, skipping the click and raycast.
    /// </summary>
    static void Send(GameObject target, string message)
    {
        target.SendMessage(message, SendMessageOptions.RequireReceiver);
    }

    [Fact]
    public void ClickSendsEveryCommandToTheSwitchHit()
    {
        GameObject target = Switch(5, out _);
        target.AddComponent<cmdHealRoom>().affectedTag = "heal";
        target.AddComponent<cmdRotateObjects>().affectedTag = "door";
        target.AddComponent<cmdLightRoom>().affectedTag = "lamp";
        target.AddComponent<cmdDestroyObjects>().affectedTag = "junk";
        target.AddComponent<cmdToggleVisability>().affectedTag = "ghost";
        target.AddComponent<cmdStopFlicker>().affectedTag = "flicker";
        ActivateHeal heal = With<ActivateHeal>("heal");
        Painted(heal);
        ActivateRotation door = With<ActivateRotation>("door");
        ActivateLight lamp = With<ActivateLight>("lamp");
        lamp.gameObject.AddComponent<Light>();
        GameObject junk = Tagged("junk");
        Renderer ghost = With<Renderer>("ghost");
        ActivateLightFliker flicker = With<ActivateLightFliker>("flicker");
        flicker.gameObject.AddComponent<Light>();
        // A first frame lets Engine.Frame call Start on every behaviour before the click.
        Frames(1);

        // Mouse button 0 is down for the next frame only.
        Input.Press(0);
        Frames(1);

        Assert.True(heal.Healed && door.rotated && lamp.lit);
        // Destroyed objects convert to false through Object's bool operator.
        Assert.False(junk);
        Assert.False(ghost.enabled);
        Assert.False(flicker.enabled);
    }

    [Fact]
    public void ClickThatMissesOrFallsShortSendsNothing()
    {
        GameObject target = Switch(2, out MouseClick click);
        target.AddComponent<cmdLightRoom>().affectedTag = "lamp";
        ActivateLight lamp = With<ActivateLight>("lamp");
        lamp.gameObject.AddComponent<Light>();
        Frames(1);

        Input.Press(0);
        Frames(1);
        Assert.False(lamp.lit);

        click.distance = 5;
        // Turning 90 degrees about y points forward along x, away from the switch, so even a reach
        // of 5 hits nothing.
        click.transform.rotation = Quaternion.Euler(0, 90, 0);
        Input.Press(0);
        Frames(1);
        Assert.False(lamp.lit);
    }

    [Fact]
    public void HealFadesTheSecondMaterialOutAndBack()
    {
        GameObject target = new GameObject("switch");
        target.AddComponent<cmdHealRoom>().affectedTag = "a";
        // A second script on the same switch answers the same message for its own tag b.
        target.AddComponent<HealRoom>().affectedTag = "b";
        // This a-tagged object has no ActivateHeal, yet the test still expects the one with it to
        // be healed.
        Tagged("a");
        ActivateHeal a = With<ActivateHeal>("a");
        ActivateHeal b = With<ActivateHeal>("b");
        Renderer renderer = Painted(a);
        Painted(b);
        // At 0.5 the test expects alpha 0.5 after ten frames and at most 0 by thirty, and clearing
        // Healed brings it back to at least 1 within thirty more.
        a.fadePercent = 0.5f;
        Frames(1);

        Send(target, "HealTag");
        Assert.True(a.Healed && b.Healed);
        Frames(10);
        Assert.Equal(0.5f, renderer.materials[1].color.a, 3);
        Frames(20);
        Assert.True(renderer.materials[1].color.a <= 0);

        a.Healed = false;
        Frames(30);
        Assert.True(renderer.materials[1].color.a >= 1);
    }

    [Fact]
    public void LightRisesToOneAndFallsToZero()
    {
        GameObject target = new GameObject("switch");
        target.AddComponent<cmdLightRoom>().affectedTag = "a";
        target.AddComponent<LightRoom>().affectedTag = "b";
        ActivateLight a = With<ActivateLight>("a");
        ActivateLight b = With<ActivateLight>("b");
        Light light = a.gameObject.AddComponent<Light>();
        b.gameObject.AddComponent<Light>();
        light.intensity = 0;
        // With percentChange 0.5 from 0, intensity is expected at 0.5 after ten frames and held at
        // exactly 1 after thirty, not past it.
        a.percentChange = 0.5f;
        Frames(1);

        Send(target, "LightUp");
        Assert.True(a.lit && b.lit);
        Frames(10);
        Assert.Equal(0.5f, light.intensity, 3);
        Frames(20);
        Assert.Equal(1f, light.intensity);

        a.lit = false;
        Frames(30);
        Assert.Equal(0f, light.intensity);
    }

    [Fact]
    public void RotationTurnsToNinetyAndBackToZero()
    {
        GameObject target = new GameObject("switch");
        target.AddComponent<cmdRotateObjects>().affectedTag = "a";
        target.AddComponent<RotateObjects>().affectedTag = "b";
        ActivateRotation a = With<ActivateRotation>("a");
        ActivateRotation b = With<ActivateRotation>("b");
        // At 0.5 the door is expected at 45 degrees about z after ten frames and 90 after thirty,
        // checked to two places since eulerAngles goes through asin and atan2.
        a.rotatePercent = 0.5f;
        Frames(1);

        Send(target, "Rotate");
        Assert.True(a.rotated && b.rotated);
        Frames(10);
        Assert.Equal(45f, a.transform.rotation.eulerAngles.z, 2);
        Frames(20);
        Assert.Equal(90f, a.transform.rotation.eulerAngles.z, 2);

        a.rotated = false;
        Frames(30);
        Assert.Equal(0f, a.transform.rotation.eulerAngles.z, 2);
    }

    [Fact]
    public void KillDestroysEveryTaggedObject()
    {
        GameObject target = new GameObject("switch");
        target.AddComponent<cmdDestroyObjects>().affectedTag = "junk";
        GameObject first = Tagged("junk");
        GameObject second = Tagged("junk");
        Frames(1);

        Send(target, "Kill");

        Assert.False(first || second);
        // The switch has no tag, so it survives.
        Assert.True(target);
    }

    [Fact]
    public void StopFlickerLeavesTheLightOnForGood()
    {
        GameObject target = new GameObject("switch");
        target.AddComponent<cmdStopFlicker>().affectedTag = "lamp";
        // This lamp-tagged light has no flicker script and is switched off, and it must stay off.
        Light bare = With<Light>("lamp");
        bare.enabled = false;
        ActivateLightFliker flicker = With<ActivateLightFliker>("lamp");
        Light light = flicker.gameObject.AddComponent<Light>();
        Frames(1);
        // The light is turned off and dimmed after Start, so the assertions show both being
        // restored.
        light.enabled = false;
        light.intensity = 0.2f;

        Send(target, "AdjutLights");
        // Fifty frames after the message show that the flicker does not come back.
        Frames(50);

        Assert.False(flicker.enabled || bare.enabled);
        Assert.True(light.enabled);
        Assert.Equal(1f, light.intensity);
    }

    [Fact]
    public void VisibilityFlipsEachRendererAndASecondRestores()
    {
        GameObject target = new GameObject("switch");
        target.AddComponent<cmdToggleVisability>().affectedTag = "ghost";
        Renderer parent = With<Renderer>("ghost");
        Renderer child = Child(parent.gameObject, "child").AddComponent<Renderer>();
        // The child starts hidden, so one message shows each renderer flipped on its own rather
        // than all set alike.
        child.enabled = false;
        Frames(1);

        Send(target, "Visibility");
        Assert.False(parent.enabled);
        Assert.True(child.enabled);

        Send(target, "Visibility");
        Assert.True(parent.enabled);
        Assert.False(child.enabled);
    }
}
