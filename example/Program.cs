// The host's part that Unity plays in the game: builds one room as its scene would hold it, then
// drives it frame by frame as a player would, printing what it reads back.
using System.Linq;
using UnityEngine;

static class Example
{
    /// <summary>
    /// Places a named object at (0, y, z) before parenting it; the parent setter keeps world
    /// position, so a child stays where it was placed.
    /// </summary>
    static GameObject Make(string name, float y, float z, GameObject parent = null)
    {
        GameObject made = new GameObject(name);
        made.transform.position = new Vector3(0, y, z);
        made.transform.parent = parent?.transform;
        return made;
    }

    static void Run(float seconds)
    {
        // Runs one 0.1 s frame per tenth of a second, so Run(0.1f) runs one frame and Run(4) runs
        // forty.
        for (int i = 0; i < seconds * 10; i++)
        {
            Engine.Frame(0.1f);
        }
    }

    static void Main()
    {
        GameObject player = Make("Player", 1, 0);
        player.AddComponent<Rigidbody>();
        BoxCollider body = player.AddComponent<BoxCollider>();
        body.size = new Vector3(1, 2, 1);
        player.AddComponent<Animator>();
        PlayerController controller = player.AddComponent<PlayerController>();
        controller.t = new Texture2D(1, 1);
        GameObject eye = Make("Camera", 1.5f, 0, player);
        controller.regularMainCamera = eye.AddComponent<Camera>();
        // The switch sits 2 units ahead of this eye at the same height, inside the reach of 3.
        eye.AddComponent<MouseClick>().distance = 3;
        foreach (string name in new[] { "CameraLeft", "CameraRight" })
        {
            GameObject rift = Make(name, 1.5f, 0, player);
            rift.AddComponent<Camera>();
            rift.AddComponent<OVRCamera>().freezeRotation = true;
        }
        GameObject bob = Make("HeadBob", 1.5f, 0, player);
        bob.AddComponent<Animator>();
        AudioSource audio = bob.AddComponent<AudioSource>();
        RandomSound sound = bob.AddComponent<RandomSound>();
        sound.stepSounds = new[] { new AudioClip { name = "step1" }, new AudioClip { name = "step2" } };
        sound.scuffSounds = new[] { new AudioClip { name = "scuff" } };
        // A 20 by 1 by 20 box centred at y -0.5 has its top at y 0, where the bottom of the
        // player's 2-unit-high body, centred at y 1, rests.
        Make("Floor", -0.5f, 0).AddComponent<BoxCollider>().size = new Vector3(20, 1, 20);

        GameObject button = Make("Switch", 1.5f, 2);
        button.AddComponent<BoxCollider>().size = new Vector3(0.2f, 0.2f, 0.2f);
        // One switch carries three commands, and the lamp and door below carry the tags they look
        // for.
        button.AddComponent<cmdLightRoom>().affectedTag = "lamp";
        button.AddComponent<cmdRotateObjects>().affectedTag = "door";
        button.AddComponent<cmdStopFlicker>().affectedTag = "lamp";
        GameObject lamp = Make("Lamp", 3, 1);
        lamp.tag = "lamp";
        Light light = lamp.AddComponent<Light>();
        // The lamp starts dark, so the rise after the click shows in the printed intensity.
        light.intensity = 0;
        lamp.AddComponent<ActivateLight>();
        ActivateLightFliker flicker = lamp.AddComponent<ActivateLightFliker>();
        GameObject door = Make("Door", 1, 4);
        door.tag = "door";
        door.AddComponent<ActivateRotation>();
        GameObject exit = Make("Exit", 1, 5);
        exit.AddComponent<BoxCollider>();
        newLevelOnTrigger trigger = exit.AddComponent<newLevelOnTrigger>();
        // Without Activated the exit ignores the trigger, as DoorDoesNothingUntilActivated shows.
        trigger.Activated = true;
        trigger.levelToLoad = "test";
        trigger.fadeDuration = 1;

        Run(0.1f);
        float first = GUI.color.a;
        Run(controller.fadeDuration);
        System.Console.WriteLine($"fade-in: alpha {first:0.00} at the first frame, {GUI.color.a:0.00} at the last");
        string camerasOn() => string.Join(", ", player.GetComponentsInChildren<Camera>().Where(c => c.enabled).Select(c => c.name));

        // The message goes to every behaviour on the player, and no receiver check is made.
        player.SendMessage("unfreezeRift", SendMessageOptions.RequireReceiver);
        Run(0.1f);
        System.Console.WriteLine($"intro over: frozen {controller.isFrozen}, cameras on: {camerasOn()}");
        // A press lasts one frame, because Engine.Frame clears pressed input at its end.
        Input.Press(KeyCode.F10);
        Run(0.1f);
        System.Console.WriteLine($"F10: cameras on: {camerasOn()}");

        Input.Press(0);
        Run(4);
        System.Console.WriteLine($"switch clicked: lamp intensity {light.intensity:0.00}, flickering {flicker.enabled}, door at {door.transform.rotation.eulerAngles.z:0} degrees");

        // Vertical stays at 1 for every following frame until it is set again.
        Input.SetAxis("Vertical", 1);
        Run(1);
        // Step is sent by hand, and the printed clip is the last one the AudioSource recorded.
        bob.SendMessage("Step", SendMessageOptions.RequireReceiver);
        System.Console.WriteLine($"walked to z {player.transform.position.z:0.00}, played {audio.played.Last().name}");

        // No physics raises triggers here, so the exit is told by hand that the player's body
        // entered.
        exit.SendMessage("OnTriggerEnter", body);
        // Frames run until LoadLevel renames the level, which also destroys every object in the
        // scene, the player included.
        while (Application.loadedLevelName != trigger.levelToLoad)
        {
            Run(0.1f);
        }
        System.Console.WriteLine($"through the exit: level {Application.loadedLevelName} loaded");
    }
}
