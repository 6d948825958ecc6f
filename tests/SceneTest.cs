using System.IO;
using UnityEngine;
using Xunit;

// The scripts keep static instances, so the tests take turns on the one scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a new copy of the example's scene, after the engine's first frame.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Engine.Reset();
        Example.BuildScene();
        Engine.Frame();
    }

    protected static void Run(string command)
    {
        Example.Command(command, TextWriter.Null);
    }

    protected static GameObject Find(string path)
    {
        return Engine.Find(path);
    }

    protected static bool Shown(string path)
    {
        return Engine.Find(path).activeInHierarchy;
    }

    protected static Vector3 At(string pathInLevel)
    {
        return Engine.Find("ScenseManager/1/" + pathInLevel).transform.position;
    }

    protected static void AssertNear(Vector3 expected, Vector3 actual)
    {
        Assert.True(Vector3.Distance(expected, actual) < 1e-3f, $"expected {expected}, was {actual}");
    }

    /// <summary>
    /// Level 1's prefab, the inactive root that the level button copies, for a test to fill.
    /// </summary>
    protected static GameObject Level()
    {
        return (GameObject)Resources.Load("Prefeb/GameScense1");
    }

    protected static GameObject Child(GameObject parent, string name, Vector3 position)
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        child.transform.position = position;
        return child;
    }

    protected static GameObject Cube(GameObject level, string tag, Vector3 position)
    {
        GameObject cube = Child(level, tag, position);
        cube.tag = tag;
        cube.AddComponent<BoxCollider>();
        return cube;
    }

    /// <summary>
    /// The head, then segments named Body1, Body2 and on, chained as BodyMove links them.
    /// </summary>
    protected static void Snake(GameObject level, params Vector3[] cells)
    {
        BodyMove next = null;
        for (int i = cells.Length - 1; i > 0; i--)
        {
            GameObject body = Cube(level, "Body", cells[i]);
            body.name = "Body" + i;
            BodyMove segment = body.AddComponent<BodyMove>();
            segment.next = next;
            next = segment;
        }
        Cube(level, "Header", cells[0]).AddComponent<PlayerController>().next = next;
    }

    protected static void Enter()
    {
        Run("click Canvas/GameStart/StartButton");
        Run("click Canvas/CheckpointUI/1");
    }
}
