/*
 * Base for scene tests: a new scene before each test, a fixed 0.1 s frame step, and helpers that
 * create tagged objects and children.
 */
using UnityEngine;
using Xunit;

// The engine's scene, input and PlayerPrefs are static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
    protected SceneTest()
    {
        // xUnit creates a new instance for each test, so this level load runs before every test.
        Application.LoadLevel("");
    }

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            // Every frame advances 0.1 s, so Frames(10) is one second of game time.
            Engine.Frame(0.1f);
        }
    }

    protected static GameObject Tagged(string tag)
    {
        return new GameObject(tag) { tag = tag };
    }

    protected static T With<T>(string tag) where T : Component, new()
    {
        return Tagged(tag).AddComponent<T>();
    }

    protected static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        // The child is moved to the parent's position before parenting, so it starts at the
        // parent's origin.
        child.transform.position = parent.transform.position;
        child.transform.parent = parent.transform;
        return child;
    }
}
