/*
 * Opens the Paths scene and checks its demo objects: a walker started by the up key, a stepper
 * moved by the arrow keys, a trigger gated by two switches, a force on nearby NPCs, a particle
 * indicator and a spinner. Speed and Progress read the stepper's state between Runs.
 */
using SWS;
using UnityEngine;
using Xunit;

public class PathTests : Play
{
    /// <summary>
    /// 5 while the stepper moves and 0 once it rests at either end, per the asserts below.
    /// </summary>
    static float Speed => Find("stepper").GetComponent<Animator>().parameters["Speed"];

    static float Progress => Find("stepper").GetComponent<PathInputDemo>().progress;

    [Fact]
    public void WalkerWaitsForUpThenWalksToTheEndOfItsPath()
    {
        Run("Paths");
        Assert.Equal(new[] { "[box] ", "Welcome to this customized input example" }, Engine.gui);
        Assert.Equal(new Vector3(0, 0, 0).ToString(), Find("walker").transform.position.ToString());

        Run(null, "key up", "wait 1", "key up");
        Assert.Empty(Engine.gui);
        Assert.InRange(Find("walker").transform.position.z, 5, 6);

        // Four more seconds reach the path end at (10, 0, 10); the Arrived text is then shown
        // through ShowInformation directly.
        Run(null, "wait 4", "call CameraInputDemo.ShowInformation Arrived");
        Assert.Equal(new Vector3(10, 0, 10).ToString(), Find("walker").transform.position.ToString());
        Assert.Equal(new[] { "[box] ", "Arrived" }, Engine.gui);
    }

    [Fact]
    public void ArrowsMoveTheStepperAlongItsPathUpToBothEnds()
    {
        Run("Paths", "hold right 1");
        // One second at speed 5 gives progress 1 and position (0, 0, 5); five more seconds stop at
        // progress 4, the end.
        Assert.Equal(1, Progress, 3);
        Assert.Equal(new Vector3(0, 0, 5).ToString(), Find("stepper").transform.position.ToString());
        Assert.Equal(5, Speed);

        Run(null, "hold right 5");
        Assert.Equal(4, Progress);
        Assert.Equal(0, Speed);

        Run(null, "hold left 1");
        Assert.Equal(3, Progress, 3);
        Assert.Equal(5, Speed);
        Assert.Equal(270, Find("stepper").transform.eulerAngles.y, 3);

        Run(null, "hold left 5");
        Assert.Equal(0, Progress);
        Assert.Equal(0, Speed);
        Run(null, "wait 0.1");
        Assert.Equal(0, Speed);
    }

    [Fact]
    public void ContactsFireTheEventOnlyThroughTheirSwitches()
    {
        Run("Paths");
        int fired = 0;
        var trigger = Find("trigger").GetComponent<EventCollisionTrigger>();
        trigger.myEvent.AddListener(() => fired++);
        Run(null, "touch trigger");
        // Both switches start on, so one touch fires twice; onTrigger off leaves one (2 → 3), both
        // off none, onTrigger on again one (3 → 4).
        Assert.Equal(2, fired);
        Run(null, "set EventCollisionTrigger.onTrigger false", "touch trigger");
        Assert.Equal(3, fired);
        Run(null, "set EventCollisionTrigger.onCollision false", "touch trigger");
        Assert.Equal(3, fired);
        Run(null, "set EventCollisionTrigger.onTrigger true", "touch trigger");
        Assert.Equal(4, fired);
    }

    [Fact]
    public void ForceStopsAndPushesOnlyTheNpcsWithinFiveUnits()
    {
        Run("Paths", "call EventCollisionTrigger.ApplyForce 10");
        var near = Find("nearNPC");
        var far = Find("farNPC");
        Vector3 stopped = near.transform.position, walking = far.transform.position;
        // Only nearNPC is in range: agent disabled, collider made solid, pushed along +x; farNPC
        // stays a trigger at rest.
        Assert.False(near.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled);
        Assert.False(near.GetComponent<Collider>().isTrigger);
        Assert.True(near.GetComponent<Rigidbody>().velocity.x > 0);
        Assert.True(far.GetComponent<Collider>().isTrigger);
        Assert.Equal(0, far.GetComponent<Rigidbody>().velocity.magnitude);

        Run(null, "wait 0.5");
        Assert.Equal(stopped.ToString(), near.transform.position.ToString());
        Assert.NotEqual(walking.ToString(), far.transform.position.ToString());

        far.transform.position = new Vector3(-10, 0, 4.9f);
        Run(null, "call EventCollisionTrigger.ApplyForce 10");
        Assert.False(far.GetComponent<Collider>().isTrigger);
    }

    [Fact]
    public void IndicatorEmitsFiveParticlesASecondAlongItsHeading()
    {
        Run("Paths", "wait 2");
        var particles = Find("particles").GetComponent<ParticleSystem>();
        // Two seconds at five a second give 10, with 11 allowed at the boundary; π/2 radians is a
        // 90-degree heading.
        Assert.InRange(particles.emitted, 10, 11);
        Assert.Equal(Mathf.PI / 2, particles.startRotation, 4);
    }

    [Fact]
    public void SpinnerTurnsAboutXLinearlyForever()
    {
        Run("Paths", "wait 1");
        var spinner = Find("spinner").transform;
        float start = spinner.eulerAngles.x;
        Run(null, "wait 1");
        // At 45 degrees a second, nine more seconds add 405, 450 in all, which the stub's Wrap
        // folds back below 360.
        Assert.Equal((start + 45) % 360, spinner.eulerAngles.x, 2);
        Run(null, "wait 9");
        Assert.Equal((start + 450) % 360, spinner.eulerAngles.x, 2);
    }
}
