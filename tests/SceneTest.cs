using System;
using UnityEngine;
using Xunit;

// The stand-in keeps its scene in static state, as the engine does, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene and sets the scripts' statics back when it ends.
/// </summary>
public abstract class SceneTest : IDisposable
{
    protected SceneTest()
    {
        Engine.Reset();
    }

    public void Dispose()
    {
        Boss.dead = false;
        Boss.laser_created = false;
        Ladder.normal_gravity = 0f;
    }

    /// <summary>
    /// The first level as the example builds it, after its first frame.
    /// </summary>
    protected static GameObject Player()
    {
        GameObject player = Level.Build();
        Engine.Frame(0.1f);
        return player;
    }

    protected static GameObject Make(string name, string tag = "Untagged")
    {
        GameObject gameObject = new GameObject(name) { tag = tag };
        gameObject.AddComponent<BoxCollider2D>();
        return gameObject;
    }

    protected static void Frames(int count, float deltaTime = 0.1f)
    {
        for (int i = 0; i < count; i++)
            Engine.Frame(deltaTime);
    }

    protected static void Press(object input, int frames = 1)
    {
        Input.Press(input);
        Frames(frames);
    }

    protected static void Collide(GameObject gameObject, GameObject other)
    {
        gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(other));
    }

    protected static void Enter(GameObject gameObject, GameObject other, string message = "OnTriggerEnter2D")
    {
        gameObject.SendMessage(message, other.GetComponent<Collider2D>());
    }

    protected static void AssertAt(float x, float y, GameObject gameObject)
    {
        Assert.Equal(x, gameObject.transform.position.x, 3);
        Assert.Equal(y, gameObject.transform.position.y, 3);
    }
}
