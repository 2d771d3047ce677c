/*
 * Play-mode tests for board pieces and their sounds. Each test loads a named scene through Load
 * and builds a few objects inside its setup callback. It then steps the engine a fixed number of
 * frames, or runs it for a set time, and checks positions, velocities, scales, progress or audio
 * state. Several tests set Physics.gravity directly to tilt the board. Others place bodies by
 * hand, so each collision or trigger happens on a known frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PieceTests : GameTest
{
    [Fact]
    public void PiecesAreKeptInBoundsAndARainbowBallReturnsToTheTrack()
    {
        // These are assigned inside the setup callback passed to Load, so they start as null and
        // are read only after Load returns.
        GameObject racer = null, niagara = null, ball = null;
        Load("RainbowPuzzle", () =>
        {
            // The racer starts well outside the track. After two frames it is expected at (19,
            // 2.5, -22): x and z pulled inward and y raised from 0.5 to 2.5.
            racer = Make("Racer", null, null, new Vector3(25, 0.5f, -30));
            racer.AddComponent<AeroRacerStayInsideScript>();
            // Only x is expected to change for this ball, from -12 to -9, while y and z stay as
            // placed.
            niagara = Make("NiagaraBall", null, null, new Vector3(-12, 0, 3));
            niagara.AddComponent<NiagaraPuzzleStayInsideScript>();
            // The track trigger is centred on the origin and is 10 by 2 by 10.
            Trigger("Track", Vector3.zero, new Vector3(10, 2, 10)).AddComponent<RainbowPuzzleBoundariesScript>();
            ball = Ball("Ball", new Vector3(4, 0, 0));
            ball.AddComponent<PreviousPositionScript>();
        });
        Frames(2);
        AssertNear(new Vector3(19, 2.5f, -22), racer.transform.position);
        AssertNear(new Vector3(-9, 0, 3), niagara.transform.position);

        // At 600 units per second, one frame carries the ball far past the track's edge. The test
        // then expects it back at x 4, with the 40-degree yaw set next reset to identity.
        ball.GetComponent<Rigidbody>().velocity = new Vector3(600, 0, 0);
        ball.transform.eulerAngles = new Vector3(0, 40, 0);
        Frames(1);
        // Compared to three decimal places, so small float error in the restored position still
        // passes.
        Assert.Equal(4, ball.transform.position.x, 3);
        Assert.Equal(Quaternion.identity, ball.transform.rotation);
    }

    [Fact]
    public void BumpsAndTheNiagaraGoalPushBallsBack()
    {
        GameObject ball = null, bumped = null;
        Load("NiagaraPuzzle", () =>
        {
            // The bump is a radius-1 sphere at the origin with a push force of 10.
            var bump = Make("Bump", null, null, new Vector3(0, 0, 0));
            bump.AddComponent<SphereCollider>().radius = 1;
            bump.AddComponent<BumpInBoard>().force = 10;
            // The bumped ball starts at x 3, clear of the bump. Gravity is off so that only
            // contact changes its velocity.
            bumped = Ball("Bumped", new Vector3(3, 0, 0));
            bumped.GetComponent<Rigidbody>().useGravity = false;
            // A solid goal at x 20 that the ball at x 18 runs into once it is given speed.
            var goal = Make("Goal", null, null, new Vector3(20, 0, 0));
            goal.AddComponent<BoxCollider>();
            goal.AddComponent<Goal_NiagaraScript>();
            // A second Goal_NiagaraScript sits on a trigger at x 40; the end of the test places
            // the ball in it.
            Trigger("Catch", new Vector3(40, 0, 0), Vector3.one).AddComponent<Goal_NiagaraScript>();
            ball = Ball("Ball", new Vector3(18, 0, 0));
            ball.GetComponent<Rigidbody>().useGravity = false;
        });
        // One frame lets the components start before any body is moved by hand.
        Frames(1);
        // Moving to x 1.2 brings the bumped ball into contact with the radius-1 bump.
        bumped.transform.position = new Vector3(1.2f, 0, 0);
        ball.GetComponent<Rigidbody>().velocity = new Vector3(60, 0, 0);
        Frames(1);
        Frames(1);
        // A positive x velocity means the bump pushed the ball away from its centre at the origin.
        Assert.True(bumped.GetComponent<Rigidbody>().velocity.x > 0);
        // Any value below the 60 it was given shows the goal pushed the ball back.
        Assert.True(ball.GetComponent<Rigidbody>().velocity.x < 60);

        // Stopped and placed inside the catch trigger, the ball is expected two frames later at
        // one fixed distant point, not left where it was put.
        ball.GetComponent<Rigidbody>().velocity = Vector3.zero;
        ball.transform.position = new Vector3(40, 0, 0);
        Frames(2);
        AssertNear(new Vector3(3110, -341, 4214), ball.transform.position);
    }

    [Fact]
    public void QuicksilverSplitsAFastBallOnAWallAndMergesBallsThatMeet()
    {
        GameObject mercury = null;
        Load("QuicksilverMercuryDeform", () =>
        {
            // The wall's tag is "Wall", and it sits 5 units ahead of the mercury ball.
            var wall = Make("Wall", null, "Wall", new Vector3(5, 1, 0));
            wall.AddComponent<BoxCollider>();
            // A whole mercury ball of scale 0.6; the split parts are checked against this size.
            mercury = Ball("Mercury", new Vector3(0, 1, 0), "Ball", 0.5f);
            mercury.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
            mercury.AddComponent<BallType>();
            mercury.AddComponent<Quicksilver_SplitBall>();
            Make("Other", null, "Ball", new Vector3(-20, 0, 0));
        });
        Frames(1);
        // After the first frame the ball is expected to have marked itself as "Whole".
        Assert.Equal("Whole", mercury.GetComponent<BallType>().type);
        mercury.GetComponent<Rigidbody>().velocity = new Vector3(60, 0, 0);
        // Seven frames give the ball, now at 60 units per second, time to reach the wall and
        // split.
        Frames(7);
        var parts = Object.FindObjectsOfType<Quicksilver_SplitBall>();
        Assert.Equal(2, parts.Length);
        // The parts are expected at scales 0.2 and 0.4, which sum to the original 0.6. Rounding to
        // three places and sorting makes the check independent of float error and of the order
        // FindObjectsOfType returns.
        Assert.Equal(new[] { 0.2f, 0.4f }, parts.Select(p => (float)System.Math.Round(p.transform.localScale.x, 3)).OrderBy(x => x));
        Assert.All(parts, p => Assert.Equal("Part", p.GetComponent<BallType>().type));

        // Both parts are stopped at the same point, and gravity of -800 drives them together at
        // once. After two frames a single ball of scale 0.6 (0.2 + 0.4) is expected.
        foreach (var p in parts) { p.GetComponent<Rigidbody>().velocity = Vector3.zero; p.transform.position = new Vector3(-5, 0, 0); }
        Physics.gravity = new Vector3(0, -800, 0);
        Frames(2);
        var merged = Object.FindObjectsOfType<Quicksilver_SplitBall>().Single();
        Assert.Equal(0.6f, merged.transform.localScale.x, 3);
    }

    [Fact]
    public void BallsDriftEachByItsOwnShare()
    {
        Rigidbody[] drifting = null;
        Load("Cootie", () =>
        {
            drifting = Enumerable.Range(0, 2).Select(i =>
            {
                // The two balls sit at z 5 and z 10.
                var body = Ball("Drift" + i, new Vector3(0, 0, 5 * i + 5)).GetComponent<Rigidbody>();
                // With useGravity off, Unity does not apply Physics.gravity to the body, so any x
                // velocity below must come from DontMoveAsAUnitScript.
                body.useGravity = false;
                body.gameObject.AddComponent<DontMoveAsAUnitScript>();
                return body;
            }).ToArray();
        });
        // A strong x tilt with no z part; each ball is then expected to move only along x.
        Physics.gravity = new Vector3(3000, -9.8f, 0);
        Frames(2, 0.1f);
        foreach (var body in drifting)
        {
            float share = body.GetComponent<DontMoveAsAUnitScript>().randomInfluence;
            // Each ball's share of the tilt is expected to lie between 0 and 0.35.
            Assert.InRange(share, 0, 0.35f);
            Assert.True(body.velocity.z == 0 && body.velocity.x > 0);
        }
    }

    [Fact]
    public void FollowersFollowAndTheDominoGoalIsPulledBack()
    {
        GameObject follower = null, ball = null, goal = null, spun = null;
        Load("LuckySeven", () =>
        {
            ball = Make("ballbearing", null, null, new Vector3(1, 0, 2));
            follower = Make("Follower");
            follower.AddComponent<FollowBallBearing>();
            goal = Make("DominoGoal", null, null, new Vector3(0, 0, 0));
            // The win state is handed the domino goal that it is expected to pull back into place.
            Make("Win").AddComponent<LuckySevenWinState>().dominoGoal = goal;
            spun = Make("Spun");
            spun.AddComponent<RandomRotate>();
        });
        Frames(1);
        // The follower is expected 1.9 units above the ball bearing at (1, 0, 2).
        AssertNear(new Vector3(1, 1.9f, 2), follower.transform.position);
        ball.transform.position = new Vector3(-3, 0, 0);
        goal.transform.position = new Vector3(0, 10, 0);
        // After one 0.01 s frame the follower has already jumped to the ball's new spot. The goal,
        // raised to y 10, is expected only at y 7.
        Frames(1, 0.01f);
        AssertNear(new Vector3(-3, 1.9f, 0), follower.transform.position);
        AssertNear(new Vector3(0, 7, 0), goal.transform.position);
        // Two 0.1 s frames are enough for the goal to be back at the origin.
        Frames(2, 0.1f);
        AssertNear(Vector3.zero, goal.transform.position);
        Assert.NotEqual(Quaternion.identity, spun.transform.rotation);
    }

    [Fact]
    public void HoldingTheSolveControlFillsTheBarAndActsAtTheEnd()
    {
        HoldPressTrigger hold = null;
        GameObject bar = null;
        // Counts calls to onHoldComplete, so the test can tell one completion from a repeat.
        int acted = 0;
        Load("Blackout", () =>
        {
            hold = Make("Solve").AddComponent<HoldPressTrigger>();
            hold.holdTime = 1;
            bar = Make("Bar");
            bar.AddComponent<RectTransform>();
            bar.AddComponent<ProgressBar>().trigger = hold;
        });
        // The listener is added after Load, once the trigger exists.
        hold.onHoldComplete.AddListener(() => acted++);
        Frames(1);
        hold.OnPointerDown(null);
        // Half a second of holding against a holdTime of 1 gives progress 0.5, which the bar is
        // expected to show as an x scale of 3.5.
        Engine.Run(0.5f, 0.1f);
        Assert.Equal(0.5f, hold.ProgressPercent, 3);
        Assert.Equal(3.5f, bar.transform.localScale.x, 2);
        // Releasing drops progress to 0 on the next frame, but the bar keeps its last width of
        // 3.5.
        hold.OnPointerUp(null);
        Frames(1);
        Assert.Equal(0, hold.ProgressPercent);
        Assert.Equal(3.5f, bar.transform.localScale.x, 2);

        hold.OnPointerDown(null);
        // Holding for 1.1 s, just past holdTime, is expected to fire the completion once, not once
        // per later frame.
        Engine.Run(1.1f, 0.1f);
        Assert.Equal(1, acted);
    }

    [Fact]
    public void AFastBodyIsKeptFromPassingThroughAWall()
    {
        GameObject car = null;
        Load("Motorist", () =>
        {
            // A wall 0.2 thick centred at x 5, so its near face is at x 4.9.
            Make("Wall", null, null, new Vector3(5, 0, 0)).AddComponent<BoxCollider>().size = new Vector3(0.2f, 2, 2);
            // A radius-0.2 car on layer 8, with gravity off so only its set velocity moves it.
            car = Ball("Car", Vector3.zero, "Ball", 0.2f);
            car.layer = 8;
            car.GetComponent<Rigidbody>().useGravity = false;
            car.AddComponent<DontGoThroughThings>();
            Make("Goal", null, "Goal", new Vector3(10, 0, 0));
            Make("Win").AddComponent<MotoristWinState>();
        });
        Frames(1);
        // At 600 units per second, one frame would carry the car far past the wall.
        car.GetComponent<Rigidbody>().velocity = new Vector3(600, 0, 0);
        Frames(1);
        car.GetComponent<Rigidbody>().velocity = Vector3.zero;
        Frames(1);
        // The car is expected stopped between 4.5 and 4.9, in front of the wall's near face at
        // 4.9.
        Assert.InRange(car.transform.position.x, 4.5f, 4.9f);

        // Running the win state is expected to switch off DontGoThroughThings and place the car at
        // the goal, x 10, raised 0.7.
        Object.FindObjectOfType<MotoristWinState>().RunWinState();
        Assert.False(car.GetComponent<DontGoThroughThings>().enabled);
        AssertNear(new Vector3(10, 0.7f, 0), car.transform.position);
    }
}

/// <summary>
/// Sound tests: hit, rolling and flip sounds, each checked through its own AudioSource's volume,
/// pitch, playing state and play count.
/// </summary>
public class SoundTests : GameTest
{
    [Fact]
    public void HitsRollsAndFlipsPlayTheirSounds()
    {
        GameObject ball = null, roller = null, debugRoller = null, capsule = null;
        Load("PigsInClover", () =>
        {
            // The wall is a trigger, so the ball passes into it and the hit sound must come from
            // that entry.
            Make("Wall", null, "Wall", new Vector3(5, 0, 0)).AddComponent<BoxCollider>().isTrigger = true;
            ball = Ball("Ball", Vector3.zero);
            ball.GetComponent<Rigidbody>().useGravity = false;
            // The hit script is given the ball's own AudioSource to play through.
            var hit = ball.AddComponent<AudioHitScript>();
            hit.audioSource = ball.AddComponent<AudioSource>();
            roller = Make("Roller");
            roller.AddComponent<Rigidbody>().useGravity = false;
            roller.AddComponent<AudioSource>();
            // Pitch multiplier 2 with affectPitch set; the expected pitch below is twice the
            // expected volume.
            roller.AddComponent<AudioRollingScript>().pitchMultiplyer = 2;
            roller.GetComponent<AudioRollingScript>().affectPitch = true;
            debugRoller = Make("DebugRoller");
            debugRoller.AddComponent<Rigidbody>().useGravity = false;
            debugRoller.AddComponent<AudioSource>();
            debugRoller.AddComponent<AudioRolling_DebugTestScript>();
            capsule = Make("Capsule", null, null, new Vector3(0, 2, 0));
            // The flip sound plays through the capsule's own AudioSource. The capsule starts at y
            // 2, and the test raises it from there.
            capsule.AddComponent<PillFlipAudioScript>().flipSound = capsule.AddComponent<AudioSource>();
        });
        Frames(1);
        var hitSource = ball.GetComponent<AudioSource>();
        ball.GetComponent<Rigidbody>().velocity = new Vector3(50, 0, 0);
        Frames(1);
        // At speed 50 the hit volume is expected to be 0.5 already, though nothing has been hit
        // yet.
        Assert.Equal(0.5f, hitSource.volume, 3);
        Assert.False(hitSource.isPlaying);
        // A default BoxCollider is one unit wide, so the wall spans x 4.5 to 5.5 and x 4.6 is
        // inside it.
        ball.transform.position = new Vector3(4.6f, 0, 0);
        Frames(1);
        Assert.True(hitSource.isPlaying);

        var rolling = roller.GetComponent<AudioSource>();
        roller.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 40);
        debugRoller.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 5);
        Frames(1);
        Assert.True(rolling.isPlaying);
        // At speed 40 the rolling sound is expected at volume 0.4 and pitch 0.8, which is 0.4
        // times the multiplier of 2.
        Assert.Equal(0.4f, rolling.volume, 3);
        Assert.Equal(0.8f, rolling.pitch, 3);
        int started = debugRoller.GetComponent<AudioSource>().timesPlayed;
        Frames(4);
        // Over four frames the debug roller is expected to start its sound exactly two more times.
        Assert.Equal(started + 2, debugRoller.GetComponent<AudioSource>().timesPlayed);
        roller.GetComponent<Rigidbody>().velocity = Vector3.zero;
        Frames(1);
        // Once the roller stops, its rolling sound is expected to stop on the next frame.
        Assert.False(rolling.isPlaying);

        var flip = capsule.GetComponent<AudioSource>();
        // The capsule is raised step by step. The sound is stopped after each frame so a second
        // play would show up in the count, yet only one play is expected.
        foreach (var y in new[] { 2.8f, 3.2f, 3.4f })
        {
            capsule.transform.position = new Vector3(0, y, 0);
            Frames(1);
            flip.Stop();
        }
        Assert.Equal(1, flip.timesPlayed);
        // Dropping to y 1 and waiting a second lets a later rise through 2.8 and 3 play the flip
        // sound again, making two plays in all.
        capsule.transform.position = new Vector3(0, 1, 0);
        Engine.Run(1);
        capsule.transform.position = new Vector3(0, 2.8f, 0);
        Frames(1);
        capsule.transform.position = new Vector3(0, 3, 0);
        Frames(1);
        Assert.Equal(2, flip.timesPlayed);
    }
}
