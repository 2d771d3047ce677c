/*
 * Tests for pills and the holes they fall into. MakePill builds the hierarchy Pill reads: a
 * physics body at child 0, and under child 1 a holder whose Animator child has a right-side-up
 * mesh and an upside-down mesh. Tests tilt Physics.gravity or Input.gyro.gravity, or move the body
 * by hand, then check freezing, the speed cap, where the visual sits and faces, hole capture and
 * release, and upright settling. PillRollingState.OnStateExit is called directly with the pill's
 * Animator to make it re-read which way up the mesh is. The last tests wire holes to a victory
 * script and check a win is recorded once.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PillTests : GameTest
{
    /// <summary>A pill as Pill reads it: the body is child 0, the animated visual under child 1.</summary>
    static Pill MakePill(string name, Vector3 at)
    {
        // Other tests index this hierarchy directly: the body is child 0, the holder is child 1,
        // the animator is the holder's child 0, and the meshes are the animator's children 0
        // (right side up) and 1 (upside down).
        var root = Make(name, null, null, at);
        var body = Make("Body", root, "Ball");
        // Gravity is off on the body so it does not fall on its own between frames.
        body.AddComponent<Rigidbody>().useGravity = false;
        body.AddComponent<SphereCollider>().radius = 0.3f;
        var holder = Make("Holder", root);
        var animator = Make("Animator", holder);
        animator.AddComponent<Animator>();
        Make("RightSideUp", animator);
        Make("UpsideDown", animator);
        return root.AddComponent<Pill>();
    }

    /// <summary>
    /// Reads the body at child 0; the tests move the body rather than the root.
    /// </summary>
    static Rigidbody Body(Pill pill) => pill.transform.GetChild(0).GetComponent<Rigidbody>();

    [Fact]
    public void PillVisualFollowsItsBodyFreezesUnderASmallTiltAndCapsItsSpeed()
    {
        Pill pill = null;
        Load("Cootie", () => pill = MakePill("Pill", new Vector3(1, 0, 2)));
        var body = Body(pill);
        var holder = pill.transform.GetChild(1);
        // A new pill shows its right-side-up mesh with the upside-down one hidden.
        Assert.True(holder.GetChild(0).GetChild(0).gameObject.activeSelf);
        Assert.False(holder.GetChild(0).GetChild(1).gameObject.activeSelf);

        // A sideways gravity of 200 is expected to leave the body frozen as kinematic, with the
        // holder drawn 0.35 above the body's start.
        Physics.gravity = new Vector3(200, -9.8f, 0);
        Frames(2);
        Assert.True(body.isKinematic);
        AssertNear(new Vector3(1, 0.35f, 2), holder.position);

        // At a gravity of 400 the body is expected to be free again.
        Physics.gravity = new Vector3(400, -9.8f, 0);
        Frames(2);
        // A velocity of 10 is set by hand, and after one frame the speed is expected to be capped
        // at 8 (8.01 allows for float error).
        body.velocity = new Vector3(10, 0, 0);
        Frames(1);
        Assert.False(body.isKinematic);
        Assert.True(body.velocity.magnitude <= 8.01f);
        Assert.True(holder.GetChild(0).GetComponent<Animator>().GetBool("isRolling"));
        // While rolling, the visual is expected to track the body's x and face along +x, a yaw of
        // 90 degrees.
        Assert.Equal(body.transform.position.x, holder.position.x, 3);
        Assert.Equal(90, holder.eulerAngles.y, 1);
    }

    [Fact]
    public void LeavingTheRollingStateSwapsTheUpsideDownMesh()
    {
        Pill pill = null;
        // shouldCheckUpsideDown is set so that OnStateExit checks the mesh at all.
        Load("RadioTubeTrick", () => { pill = MakePill("Pill", Vector3.zero); pill.shouldCheckUpsideDown = true; });
        Frames(1);
        var animator = pill.GetComponentInChildren<Animator>();
        var state = new PillRollingState();
        state.OnStateExit(animator, new AnimatorStateInfo(), 0);
        Assert.False(pill.isUpsideDown);

        // Turning the right-side-up mesh 180 degrees about x makes the next state exit mark the
        // pill upside down and show the upside-down mesh.
        animator.transform.GetChild(0).localEulerAngles = new Vector3(180, 0, 0);
        state.OnStateExit(animator, new AnimatorStateInfo(), 0);
        Assert.True(pill.isUpsideDown);
        Assert.True(animator.transform.GetChild(1).gameObject.activeSelf);
    }

    [Fact]
    public void AHoleHoldsAFallenPillAndReleasesItOnAHardTiltOrWhenItLeaves()
    {
        Pill pill = null, other = null;
        RadioTubeTrick_FallingPill hole = null;
        Load("RadioTubeTrick", () =>
        {
            Make("Board").AddComponent<GyroRotate>();
            // The hole is a 1 by 2 by 1 trigger centred at x 4.
            hole = Trigger("Hole", new Vector3(4, 0, 0), new Vector3(1, 2, 1)).AddComponent<RadioTubeTrick_FallingPill>();
            pill = MakePill("Pill", Vector3.zero);
            other = MakePill("Other", new Vector3(0, 0, 5));
        });
        Frames(1);
        // A body at x 4.3 is inside the hole. It is expected to be caught, made kinematic and
        // snapped to the hole's centre at (4, 0, 0).
        Body(pill).transform.position = new Vector3(4.3f, 0, 0);
        Frames(1);
        Assert.True(hole.isPillInHole);
        Assert.True(Body(pill).isKinematic);
        AssertNear(new Vector3(4, 0, 0), Body(pill).transform.position);
        // The second pill enters while the first is held. The checks after the tilt show it is
        // never caught or moved.
        Body(other).transform.position = new Vector3(4, 0, 0.3f);
        Frames(1);

        // A hard tilt releases the held pill only, however long a second pill stays in the hole.
        Input.gyro.gravity = new Vector3(0.9f, 0, -0.3f);
        // Steps at most 300 frames and stops as soon as the hole lets go.
        for (int i = 0; i < 300 && hole.isPillInHole; i++) Frames(1);
        Assert.False(hole.isPillInHole);
        // The released pill is expected to be lifted to y 0.5.
        Assert.Equal(0.5f, Body(pill).transform.position.y, 3);
        Frames(60);
        AssertNear(new Vector3(4, 0, 0.3f), Body(other).transform.position);
        // The second pill is moved away so it cannot affect the next capture.
        Body(other).transform.position = new Vector3(0, 0, 5);

        // A tilt along -z only, with no x part, which is expected not to release a held pill.
        Input.gyro.gravity = new Vector3(0, 0, -1);
        Body(pill).transform.position = new Vector3(0, 0, 0);
        Frames(1);
        // The body is first moved away and then back in, so it enters the hole afresh.
        Body(pill).transform.position = new Vector3(4, 0, 0);
        Frames(1);
        Assert.True(hole.isPillInHole);
        // At x 8 the body is outside the hole, and the hole is expected to report itself empty.
        Body(pill).transform.position = new Vector3(8, 0, 0);
        Frames(1);
        Assert.False(hole.isPillInHole);
    }

    [Fact]
    public void AFallenPillSettlesUprightInItsHole()
    {
        GameObject pill = null;
        Load("RadioTubeTrick", () =>
        {
            pill = Make("Pill", null, null, new Vector3(0, 2, 0));
            pill.AddComponent<RadioTubeTrick_bool>();
            pill.AddComponent<RadioTubeTrick_PillStandInHole>();
        });
        Frames(1);
        var state = pill.GetComponent<RadioTubeTrick_bool>();
        // Lying at 90 degrees about x, marked fallen, given a destination at (0, -1, 0) and
        // flagged to stand correctly.
        pill.transform.eulerAngles = new Vector3(90, 0, 0);
        state.dest = new Vector3(0, -1, 0);
        state.hasFallen = true;
        state.correctPosition = true;
        // Five seconds bring the pill to its destination upright. Euler angles wrap, so upright
        // reads either below 15 or above 345.
        Engine.Run(5);
        AssertNear(new Vector3(0, -1, 0), pill.transform.position);
        Assert.True(pill.transform.eulerAngles.x < 15 || pill.transform.eulerAngles.x > 345);

        // One frame with hasFallen cleared is expected to reset correctPosition.
        state.hasFallen = false;
        Frames(1);
        Assert.False(state.correctPosition);
        // Fallen again without correctPosition, the pill is expected to settle with z near 180
        // instead.
        state.hasFallen = true;
        Engine.Run(5);
        Assert.InRange(pill.transform.eulerAngles.z, 170, 190);
    }

    [Fact]
    public void EveryHoleHoldingAPillRightSideUpWins()
    {
        Pill[] pills = null;
        Load("RadioTubeTrick", () =>
        {
            Persistent();
            Make("Board").AddComponent<GyroRotate>();
            pills = Enumerable.Range(0, 2).Select(i => MakePill("Pill" + i, new Vector3(0, 0, 5 * i))).ToArray();
            var manager = Make("BallManager").AddComponent<BallManager>();
            // The manager lists the pills' root objects.
            manager.Balls = pills.Select(p => p.gameObject).ToArray();
            // Two holes at x 10, one in line with each pill (z 0 and z 5).
            for (int i = 0; i < 2; i++) Trigger("Hole" + i, new Vector3(10, 0, 5 * i), Vector3.one).AddComponent<RadioTubeTrick_FallingPill>();
            Make("Win").AddComponent<RadioTubeTrick_Victory>().ballManager = manager;
        });
        Frames(1);
        // Pill 1 is flipped and marked upside down before it reaches its hole.
        pills[1].shouldCheckUpsideDown = true;
        var animator = pills[1].GetComponentInChildren<Animator>();
        animator.transform.GetChild(0).localEulerAngles = new Vector3(180, 0, 0);
        new PillRollingState().OnStateExit(animator, new AnimatorStateInfo(), 0);
        Body(pills[0]).transform.position = new Vector3(10, 0, 0);
        Frames(1);
        Assert.False(VictoryShown());
        Body(pills[1]).transform.position = new Vector3(10, 0, 5);
        Frames(1);
        // Both holes hold a pill, but one is upside down, so no victory is expected.
        Assert.False(VictoryShown());

        // Pill 1 is taken out of its hole. The second state exit is expected to clear its
        // upside-down flag, and putting it back is expected to win.
        Body(pills[1]).transform.position = new Vector3(10, 0, 20);
        Frames(1);
        new PillRollingState().OnStateExit(animator, new AnimatorStateInfo(), 0);
        Assert.False(pills[1].isUpsideDown);
        Body(pills[1]).transform.position = new Vector3(10, 0, 5);
        Frames(1);
        Assert.True(VictoryShown());
        AssertWonOnce(pills[0]);
    }

    /// <summary>A pill that leaves its hole after the win and falls back in changes no record.</summary>
    static void AssertWonOnce(Pill pill)
    {
        // Reads the record the results screen holds after the win.
        var results = ResultsText().GetComponent<GetPuzzleNameScript>();
        float record = results.record;
        // Thirty frames pass before the pill leaves and re-enters its hole, and the record is
        // expected to stay the same.
        Frames(30);
        Body(pill).transform.position = new Vector3(10, 0, 20);
        Frames(1);
        Body(pill).transform.position = new Vector3(10, 0, 0);
        Frames(1);
        Assert.Equal(record, results.record);
    }

    [Fact]
    public void CanYouFeedWinsWhenEveryHoleHoldsAPill()
    {
        Pill pill = null;
        Load("CanYouFeedTheQuintuplets(Cootie)", () =>
        {
            Persistent();
            Make("Board").AddComponent<GyroRotate>();
            pill = MakePill("Pill", Vector3.zero);
            // A single hole, so one pill in it is expected to be enough to win.
            Trigger("Hole", new Vector3(10, 0, 0), Vector3.one).AddComponent<RadioTubeTrick_FallingPill>();
            Make("Win").AddComponent<CanYouFeed_Victory>();
        });
        Frames(1);
        Assert.False(VictoryShown());
        Body(pill).transform.position = new Vector3(10, 0, 0);
        Frames(1);
        Assert.True(VictoryShown());
        AssertWonOnce(pill);
    }
}
