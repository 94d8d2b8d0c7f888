/*
 * Checks the scripts that act on their own object or the level: light and renderer flicker,
 * removal on death, drawing order, the main and click menus, and the exit that fades out before
 * loading a level. Objects are built in the in-memory scene and frames are stepped with
 * SceneTest's Frames. Results are read back from components, GUI.color,
 * Application.loadedLevelName or the console. ClickMenu and Exit each set up one menu or exit,
 * with the click or trigger delivered by hand.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class ObjectTests : SceneTest
{
    [Fact]
    public void LightAndRendererStartFlickeringAfterOneToThreeSeconds()
    {
        GameObject lamp = new GameObject("lamp");
        Light light = lamp.AddComponent<Light>();
        Renderer renderer = lamp.AddComponent<Renderer>();
        lamp.AddComponent<ActivateLightFliker>();
        lamp.AddComponent<ActivateRendererFlicker>();

        // Nine frames are expected to be too early for either to go dark, and the next thirty must
        // show each off at least once.
        Frames(9);
        Assert.True(light.enabled && renderer.enabled);

        bool lightOff = false, rendererOff = false;
        for (int i = 0; i < 30; i++)
        {
            Frames(1);
            // Or-ing keeps any off frame seen, since a flickering part may be back on by the end.
            lightOff |= !light.enabled;
            rendererOff |= !renderer.enabled;
        }
        Assert.True(lightOff && rendererOff);
    }

    [Fact]
    public void DeadObjectIsRemovedAtItsNextUpdate()
    {
        ActivateDeath death = new GameObject("victim").AddComponent<ActivateDeath>();
        Frames(1);
        Assert.True(death.gameObject);

        death.Dead = true;
        // One frame after Dead is set the object is gone, which its bool conversion reports as
        // false.
        Frames(1);

        Assert.False(death.gameObject);
    }

    [Fact]
    public void AlwaysRenderDrawsOnTop()
    {
        GameObject overlay = new GameObject("overlay");
        Renderer renderer = overlay.AddComponent<Renderer>();
        overlay.AddComponent<AlwaysRender>();

        Frames(1);

        Assert.Equal(1000, renderer.sortingOrder);
    }

    static string[] ClickMenu(Texture start, Texture exit, float y)
    {
        // Loading an empty level clears objects from earlier calls and resets the level name, so
        // each click meets only this menu.
        Application.LoadLevel("");
        MainMenu menu = new GameObject("menu").AddComponent<MainMenu>();
        menu.StartButtonTexture = start;
        menu.ExitButtonTexture = exit;
        // GUI.Button flips y with Screen.height, so this mouse position lands at (30, y) in GUI
        // coordinates.
        Input.mousePosition = new Vector3(30, Screen.height - y, 0);
        // Debug.Log writes to standard output in the stub, so output is captured for this one
        // frame and then restored.
        TextWriter console = System.Console.Out;
        StringWriter log = new StringWriter();
        System.Console.SetOut(log);
        Input.Press(0);
        Frames(1);
        System.Console.SetOut(console);
        return log.ToString().Split('\n', System.StringSplitOptions.RemoveEmptyEntries | System.StringSplitOptions.TrimEntries);
    }

    [Fact]
    public void MainMenuButtonsLogTheirClick()
    {
        Texture start = new Texture2D(50, 50), exit = new Texture2D(50, 50);
        Assert.Equal(new[] { "Clicked the start button!" }, ClickMenu(start, exit, 30));
        Assert.Equal(new[] { "Clicked the exit button!" }, ClickMenu(start, exit, 90));
    }

    [Fact]
    public void MainMenuWithoutTexturesShowsNoButton()
    {
        Assert.Empty(ClickMenu(null, null, 30));
    }

    [Fact]
    public void ClickMenuLoadsTheTestLevel()
    {
        GameObject menu = new GameObject("menu");
        menu.AddComponent<clickMenu>();

        // No mouse is simulated for OnMouseDown, so it is sent by hand, and the level load then
        // destroys the menu itself.
        menu.SendMessage("OnMouseDown", SendMessageOptions.RequireReceiver);

        Assert.Equal("test", Application.loadedLevelName);
        Assert.False(menu);
    }

    static newLevelOnTrigger Exit(bool activated)
    {
        newLevelOnTrigger exit = new GameObject("exit").AddComponent<newLevelOnTrigger>();
        exit.gameObject.AddComponent<BoxCollider>();
        exit.levelToLoad = "next";
        exit.fadeDuration = 1;
        exit.Activated = activated;
        exit.gameObject.SendMessage("OnTriggerEnter", new GameObject("player").AddComponent<BoxCollider>());
        return exit;
    }

    [Fact]
    public void ActivatedDoorFadesOutThenLoadsItsLevel()
    {
        Exit(true);

        Frames(5);
        // With fadeDuration 1, five frames leave alpha at 0.4 and the level not yet loaded, and
        // six more load it.
        Assert.Equal(0.4f, GUI.color.a, 3);
        Assert.Equal("", Application.loadedLevelName);

        Frames(6);
        Assert.Equal("next", Application.loadedLevelName);
    }

    [Fact]
    public void DoorDoesNothingUntilActivated()
    {
        newLevelOnTrigger exit = Exit(false);

        Frames(20);

        Assert.Equal("", Application.loadedLevelName);
        Assert.False(exit.runFade);
    }
}
