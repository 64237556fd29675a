using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Each test builds the objects a scene would hold, on a clean start of the stand-in host.
public abstract class Scene
{
    protected Scene() => Host.Reset();

    protected static T Add<T>(float x = 0, float y = 0, float z = 0, string tag = "Untagged") where T : Component, new()
    {
        var holder = new GameObject(typeof(T).Name) { tag = tag };
        holder.transform.position = new Vector3(x, y, z);
        return holder.AddComponent<T>();
    }

    protected static void AssertNear(Vector3 expected, Vector3 actual, float tolerance = 0.001f)
    {
        Xunit.Assert.InRange(actual.x, expected.x - tolerance, expected.x + tolerance);
        Xunit.Assert.InRange(actual.y, expected.y - tolerance, expected.y + tolerance);
        Xunit.Assert.InRange(actual.z, expected.z - tolerance, expected.z + tolerance);
    }

    // A verb that does nothing itself: shows whether a chain handed on to it.
    protected class Mark : Verb { }
}
