/*
 * Exercises each verb component: a test adds the verb and a Mark on fresh game objects, sets the
 * verb's fields, wires Mark into nextVerbs or triggeredVerbs, calls Conjugate, and then advances
 * the host with Step or Run. Assertions read the transform, isActive and the tagged objects in the
 * scene, and Mark's isActive shows whether the verb handed on. The per-step figures match a step
 * of 0.02 seconds: speed 5 gives 0.1 per step and rate 10 gives 0.2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class VerbTests : Scene
{
    [Fact]
    public void ApproachMovesAtSpeedToTargetThenStartsNextVerbs()
    {
        var approach = Add<toApproach>();
        var next = Add<Mark>();
        approach.speed = 5;
        approach.targetPos = new Vector3(1, 0, 0);
        approach.nextVerbs = new Verb[] { next };
        approach.Conjugate();
        Host.Step();
        // One step at speed 5 covers 0.1 of the 1-unit distance, so the verb is still running with
        // its sound playing and Mark has not started.
        Assert.Equal(new Vector3(0.1f, 0, 0), approach.transform.position);
        Assert.True(approach.GetComponent<AudioSource>().isPlaying);
        Assert.False(next.isActive);
        // At 5 per second the remaining 0.9 units take 0.18 seconds, so after 0.2 seconds approach
        // must sit exactly on targetPos with its sound stopped.
        Host.Run(0.2f);
        Assert.Equal(approach.targetPos, approach.transform.position);
        Assert.False(approach.isActive || approach.GetComponent<AudioSource>().isPlaying);
        Assert.True(next.isActive);
    }

    [Fact]
    public void AscendRisesAtRateToMaxHeightThenStartsItsVerbs()
    {
        var ascend = Add<toAscend>();
        var next = Add<Mark>();
        ascend.rate = 10;
        ascend.maxHeight = 1;
        ascend.triggeredVerbs = new Verb[] { next };
        ascend.Conjugate();
        Host.Step();
        Assert.Equal(0.2f, ascend.transform.position.y, 5);
        Host.Run(0.2f);
        // The final height can pass maxHeight by up to one step's rise of 0.2, so only a range is
        // checked.
        Assert.InRange(ascend.transform.position.y, 1f, 1.2f);
        Assert.False(ascend.isActive);
        Assert.True(next.isActive);
    }

    [Fact]
    public void DescendSinksAtRateToMinHeightThenStartsNextVerbs()
    {
        var descend = Add<toDescend>();
        var next = Add<Mark>();
        descend.rate = 10;
        descend.minHeight = -1;
        descend.nextVerbs = new Verb[] { next };
        descend.Conjugate();
        Host.Step();
        Assert.Equal(-0.2f, descend.transform.position.y, 5);
        Host.Run(0.2f);
        // As with ascend, the final height may pass minHeight by up to one step.
        Assert.InRange(descend.transform.position.y, -1.2f, -1f);
        Assert.False(descend.isActive);
        Assert.True(next.isActive);
    }

    [Fact]
    public void TeleportJumpsToTargetAndTwoWaySwapsItsEnds()
    {
        var oneWay = Add<toTeleport>();
        var twoWay = Add<toTeleport>(1, 0, 0);
        var next = Add<Mark>();
        oneWay.targetPos = twoWay.targetPos = new Vector3(0, 0, 5);
        twoWay.twoWayTeleporting = true;
        twoWay.triggeredVerbs = new Verb[] { next };
        // Both verbs teleport twice: oneWay lands on its target each time, while twoWay goes out
        // on the first pass and comes back on the second.
        for (int i = 0; i < 2; i++)
        {
            oneWay.Conjugate();
            twoWay.Conjugate();
            Host.Step();
            Assert.Equal(new Vector3(0, 0, 5), oneWay.transform.position);
        }
        // After two swaps twoWay is at its start again, and targetPos still holds the far end.
        Assert.Equal(new Vector3(1, 0, 0), twoWay.transform.position);
        Assert.Equal(new Vector3(0, 0, 5), twoWay.targetPos);
        Assert.True(next.isActive);
    }

    [Fact]
    public void ReturnGoesBackToThePoseItWokeIn()
    {
        var back = Add<toReturn>(1, 2, 3);
        var next = Add<Mark>();
        back.nextVerbs = new Verb[] { next };
        // The position and rotation are changed after Add, so the test shows that return goes back
        // to the pose from creation, (1, 2, 3) with no rotation.
        back.transform.position = new Vector3(4, 2, 3);
        back.transform.rotation = Quaternion.Euler(0, 90, 0);
        back.Conjugate();
        Host.Step();
        // One step moves 0.1 back toward x = 1, and the one-second run then covers the remaining
        // 2.9 units.
        Assert.Equal(new Vector3(3.9f, 2, 3), back.transform.position);
        Host.Run(1);
        Assert.Equal(new Vector3(1, 2, 3), back.transform.position);
        Assert.True(back.transform.rotation == Quaternion.identity);
        Assert.True(next.isActive);
    }

    [Fact]
    public void OrbitCirclesTargetForDuration()
    {
        var orbit = Add<toOrbit>(1, 0, 0);
        var next = Add<Mark>();
        orbit.target = new GameObject().transform;
        orbit.speed = 90;
        orbit.duration = 1;
        orbit.triggeredVerbs = new Verb[] { next };
        orbit.Conjugate();
        Host.Run(0.5f);
        // Half a second at 90 degrees per second turns the start point (1, 0, 0) by 45 degrees
        // about the target at the origin, giving (cos 45, 0, -sin 45).
        AssertNear(new Vector3(0.7071f, 0, -0.7071f), orbit.transform.position);
        Assert.False(next.isActive);
        Host.Run(0.6f);
        // By 1.1 seconds the one-second duration has ended near 90 degrees, at (0, 0, -1), and the
        // looser tolerance allows for a part of the last step.
        AssertNear(new Vector3(0, 0, -1), orbit.transform.position, 0.05f);
        Assert.False(orbit.isActive);
        Assert.True(next.isActive);
        orbit.Conjugate(); // a second orbit lasts the duration again
        Host.Run(0.5f);
        // Half a second later the orbit is still active, so the elapsed time starts again from
        // zero at the second Conjugate.
        Assert.True(orbit.isActive);
    }

    [Fact]
    public void FaceTurnsToTargetThenFiresUnlessConstant()
    {
        var target = new GameObject().transform;
        target.position = new Vector3(5, 0, 0);
        var face = Add<toFace>();
        var tracker = Add<toFace>();
        var next = Add<Mark>();
        face.target = tracker.target = target;
        face.speed = tracker.speed = 10;
        tracker.constant = true;
        face.nextVerbs = tracker.nextVerbs = new Verb[] { next };
        face.Conjugate();
        tracker.Conjugate();
        Host.Step();
        // At speed 10, one step turns forward from (0, 0, 1) by 0.2 radians toward the target on
        // +x, which gives (sin 0.2, 0, cos 0.2).
        AssertNear(new Vector3(0.1987f, 0, 0.9801f), face.transform.forward); // 0.2 rad turned
        Host.Run(0.5f);
        Assert.Equal(new Vector3(1, 0, 0), face.transform.forward);
        Assert.False(face.isActive);
        Assert.True(next.isActive);
        // Mark is cleared so the next run shows whether the constant tracker fires it; the tracker
        // must not fire it and must stay active.
        next.isActive = false;
        Host.Run(0.5f);
        Assert.Equal(new Vector3(1, 0, 0), tracker.transform.forward);
        Assert.True(tracker.isActive);
        Assert.False(next.isActive);
    }

    [Fact]
    public void BirthCreatesChildAtItsOffsetAndCanDestroyItself()
    {
        var child = new GameObject { tag = "child" };
        var birth = Add<toBirth>(1, 2, 3, "parent");
        var next = Add<Mark>();
        birth.child = child;
        birth.relativeLocationChild = new Vector3(0, 1, 0);
        birth.destroyOnBirth = true;
        birth.triggeredVerbs = new Verb[] { next };
        birth.Conjugate();
        Host.Step();
        GameObject[] children = GameObject.FindGameObjectsWithTag("child");
        Assert.Equal(2, children.Length);
        // children[0] is the template itself, and the new child sits at the parent's (1, 2, 3)
        // plus the offset (0, 1, 0).
        Assert.Equal(new Vector3(1, 3, 3), children[1].transform.position);
        Assert.Null(GameObject.FindGameObjectWithTag("parent"));
        Assert.True(next.isActive);
    }

    [Fact]
    public void SpawnCreatesAtWorldPoint()
    {
        var created = new GameObject { tag = "spawned" };
        var spawn = Add<toSpawn>(1, 1, 1, "spawner");
        spawn.theCreated = created;
        spawn.spawnPoint = new Vector3(5, 0, 0);
        spawn.Conjugate();
        Host.Step();
        GameObject[] spawned = GameObject.FindGameObjectsWithTag("spawned");
        Assert.Equal(2, spawned.Length);
        // Unlike birth's offset, spawnPoint is used as a world position rather than a position
        // relative to the spawner at (1, 1, 1), and the spawner is kept.
        Assert.Equal(new Vector3(5, 0, 0), spawned[1].transform.position);
        Assert.NotNull(GameObject.FindGameObjectWithTag("spawner"));
    }

    [Fact]
    public void DieStartsItsVerbsThenIsDestroyed()
    {
        var die = Add<toDie>(tag: "mortal");
        var next = Add<Mark>();
        die.triggeredVerbs = new Verb[] { next };
        die.Conjugate();
        Host.Step();
        Assert.Null(GameObject.FindGameObjectWithTag("mortal"));
        Assert.True(next.isActive);
    }

    [Fact]
    public void WaitFiresAfterDurationAndConjugatingRestartsIt()
    {
        var wait = Add<toWait>();
        var next = Add<Mark>();
        wait.duration = 1;
        wait.nextVerbs = new Verb[] { next };
        // Half a second passes before Conjugate, and the wait counts only from Conjugate, so it
        // has not fired 0.9 seconds later but has fired by 1.1.
        Host.Run(0.5f);
        wait.Conjugate();
        Host.Run(0.9f);
        Assert.False(next.isActive);
        Host.Run(0.2f);
        Assert.True(next.isActive);
        Assert.False(wait.isActive);
    }

    [Fact]
    public void StopSwitchesOtherVerbsOff()
    {
        var approach = Add<toApproach>();
        var stop = Add<toStop>();
        approach.targetPos = new Vector3(9, 0, 0);
        stop.triggeredVerbs = new Verb[] { approach };
        approach.Conjugate();
        stop.Conjugate();
        Host.Step();
        // The position after the first step is the reference, and a second step must not move
        // approach because stop has switched it off.
        Vector3 stoppedAt = approach.transform.position;
        Host.Step();
        Assert.Equal(stoppedAt, approach.transform.position);
        Assert.False(approach.isActive || stop.isActive);
    }

    [Fact]
    public void LoadLoadsNextScene()
    {
        var load = Add<toLoad>(tag: "loader");
        load.nextScene = "level2";
        load.Conjugate();
        Host.Step();
        Assert.Equal("level2", SceneManager.GetActiveScene().name);
        // The object that held the loader is gone after the load.
        Assert.Null(GameObject.FindGameObjectWithTag("loader"));
    }

    [Fact]
    public void TouchStartsItsVerbsOnFirstContactOnly()
    {
        var touch = Add<toTouch>();
        touch.gameObject.AddComponent<Collider>();
        var next = Add<Mark>();
        touch.triggeredVerbs = new Verb[] { next };
        touch.Conjugate();
        // The ball starts 5 units away, out of contact, and at x = 0.5 it overlaps the touch
        // object's collider.
        Transform ball = Add<Collider>(5, 0, 0).transform;
        Host.Step();
        Assert.False(next.isActive);
        ball.position = new Vector3(0.5f, 0, 0);
        Host.Step();
        Assert.True(next.isActive);
        // Leaving and coming back must not fire Mark again, because touch reacts only to the first
        // contact.
        next.isActive = false;
        ball.position = new Vector3(5, 0, 0);
        Host.Step();
        ball.position = new Vector3(0.5f, 0, 0);
        Host.Step();
        Assert.False(next.isActive);
    }

    [Fact]
    public void HoldRunsItsVerbsWhileSomethingIsInside()
    {
        var hold = Add<toHold>();
        hold.gameObject.AddComponent<Collider>();
        var next = Add<Mark>();
        hold.triggeredVerbs = new Verb[] { next };
        hold.Conjugate();
        Transform ball = Add<Collider>(0.5f, 0, 0).transform;
        Host.Step();
        Assert.True(next.isActive);
        // Once the ball moves away, Mark is switched off again, so hold keeps its verbs on only
        // while the contact lasts.
        ball.position = new Vector3(5, 0, 0);
        Host.Step();
        Assert.False(next.isActive);
    }
}
