/*
 * Tests for the hole, pill, bowling and ball-slot components. Each test builds its puzzle scene
 * inside the Load callback and steps frames. It then moves pieces by setting position and velocity
 * directly, and simulates a tilt by setting Input.gyro.gravity. Assertions read
 * Blackout_bool.hasFallen, the Rigidbody kinematic flag, the layer, positions and the victory
 * screen from Persistent. The Board helper supplies the shared scene: a Blackout scene with a
 * GyroRotate board and a trigger hole at the origin, which each test then equips with its own hole
 * component.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HoleTests : GameTest
{
    /// <summary>
    /// Assigned inside the scene builder, so it is only usable once Load has run that builder; each
    /// test adds its own hole component to it.
    /// </summary>
    GameObject hole;

    /// <summary>
    /// A standard 0.5-radius, gravity-driven ball carrying Blackout_bool, the flag the hole
    /// components set and the tests read.
    /// </summary>
    GameObject HoleBall(string name, Vector3 at)
    {
        var ball = Ball(name, at);
        ball.AddComponent<Blackout_bool>();
        return ball;
    }

    /// <summary>
    /// build runs after the hole exists, so the test's callback can add components to it and place
    /// balls beside it.
    /// </summary>
    void Board(System.Action build) => Load("Blackout", () =>
    {
        Persistent();
        Make("Board").AddComponent<GyroRotate>().gravityScale = 1;
        hole = Trigger("Hole", Vector3.zero, new Vector3(1, 4, 1));
        build();
    });

    [Fact]
    public void ASlowBallFallsIntoTheHoleAndPopsOutOnAHardTilt()
    {
        GameObject ball = null;
        Board(() =>
        {
            hole.AddComponent<ChangeBallLayer>();
            ball = HoleBall("Ball", new Vector3(0, 0, 3));
            ball.AddComponent<NiagaraPuzzleStayInsideScript>();
        });
        // One frame lets the components start with the ball away from the hole (z 3). At x 0.6 the
        // ball's centre is outside the box's 0.5 half-width, but its 0.5 radius overlaps it.
        Frames(1);
        ball.transform.position = new Vector3(0.6f, 0, 0);
        Frames(3);
        var state = ball.GetComponent<Blackout_bool>();
        Assert.True(state.hasFallen);
        Assert.True(ball.GetComponent<Rigidbody>().isKinematic);
        Assert.False(ball.GetComponent<NiagaraPuzzleStayInsideScript>().enabled);
        // After sinking, the ball is expected centred under the hole at x 0, z 0 and y -0.9.
        Engine.Run(1);
        AssertNear(new Vector3(0, -0.9f, 0), ball.transform.position);

        // A gyro gravity of x 0.9 is the hard tilt. The loop stops as soon as hasFallen clears,
        // and a ball that never leaves fails the next assert after at most 300 frames instead of
        // hanging.
        Input.gyro.gravity = new Vector3(0.9f, 0, -0.3f);
        for (int i = 0; i < 300 && state.hasFallen; i++) Frames(1);
        Assert.False(state.hasFallen);
        Assert.False(ball.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(-0.7f, ball.transform.position.y, 2);
        Assert.True(ball.GetComponent<NiagaraPuzzleStayInsideScript>().enabled);
    }

    [Fact]
    public void FastBallsRollOverAndTypesAndSizesAreFiltered()
    {
        GameObject fast = null, rod = null, small = null, large = null;
        Board(() =>
        {
            var layer = hole.AddComponent<ChangeBallLayer>();
            layer.sizeRequirement = true;
            layer.sizeNeeded = 2;
            fast = HoleBall("Fast", new Vector3(0, 0, 3));
            rod = HoleBall("Rod", new Vector3(0, 0, 3));
            rod.AddComponent<BallType>().type = "keepRod";
            small = HoleBall("Small", new Vector3(0, 0, 3));
            small.AddComponent<IsCorrectSizeScript>().size = 1;
            large = HoleBall("Large", new Vector3(0, 0, 3));
            large.AddComponent<IsCorrectSizeScript>().size = 3;
        });
        Frames(1);
        // Each ball is put on the hole alone and then moved away, so one ball's result cannot come
        // from another's contact.
        foreach (var ball in new[] { fast, rod, small, large })
        {
            ball.transform.position = Vector3.zero;
            // Only the fast ball moves, at 30 along z. The rod is filtered by its keepRod type,
            // and the small and large balls by sizes 1 and 3 against sizeNeeded 2.
            ball.GetComponent<Rigidbody>().velocity = ball == fast ? new Vector3(0, 0, 30) : Vector3.zero;
            Frames(1);
            Assert.False(ball.GetComponent<Blackout_bool>().hasFallen, ball.name);
            // Moving the ball to z 8 and stopping it takes it out of the trigger before the next
            // ball is tested.
            ball.transform.position = new Vector3(0, 0, 8);
            ball.GetComponent<Rigidbody>().velocity = Vector3.zero;
            Frames(1);
        }
        // The small ball is placed once more at x 0.2, and this time it is expected to end at y
        // -0.525.
        small.transform.position = new Vector3(0.2f, 0, 0);
        Frames(2);
        Assert.Equal(-0.525f, small.transform.position.y, 3);
    }

    [Fact]
    public void ADominoBallMovesWithItsHoleAndChangesLayer()
    {
        GameObject ball = null;
        Board(() =>
        {
            var layer = hole.AddComponent<ChangeBallLayer>();
            // The layer is expected to be 9 once the ball is inside the hole.
            layer.LayerOnEnter = 9;
            layer.LayerOnExit = 3;
            ball = HoleBall("Ball", new Vector3(0, 0, 3));
            ball.AddComponent<BallType>().type = "notDomino";
            ball.AddComponent<MoveWithDomino>();
        });
        Frames(1);
        ball.transform.position = Vector3.zero;
        Frames(2);
        Assert.Same(hole, ball.GetComponent<MoveWithDomino>().holeReference);
        Assert.Equal(9, ball.layer);
        // dest is moved one unit right along with the hole, and after one frame the ball's x is
        // expected at about 1.
        ball.GetComponent<Blackout_bool>().dest = ball.transform.position + new Vector3(1, 0, 0);
        hole.transform.position = new Vector3(1, 0, 0);
        Frames(1);
        Assert.Equal(1, ball.transform.position.x, 1);
    }

    [Fact]
    public void PillsFallAfterFifteenStepsAndScoreTheVitaminHole()
    {
        GameObject pill = null;
        Load("Vitamin", () =>
        {
            Persistent();
            Make("Board").AddComponent<GyroRotate>();
            hole = Trigger("Hole", Vector3.zero, new Vector3(1, 4, 1));
            hole.AddComponent<ChangePillLayer>().fallLocation = -1;
            hole.AddComponent<VitaminHoleScoreScript>();
            pill = HoleBall("Pill", new Vector3(0, 0, 3));
        });
        // Placement happens after the start frame. The pill must still be up after 14 frames and
        // down after 16, with the hole scoring 1 and the results text recording 1.
        Frames(1);
        pill.transform.position = Vector3.zero;
        Frames(14);
        Assert.False(pill.GetComponent<Blackout_bool>().hasFallen);
        Frames(2);
        Assert.True(pill.GetComponent<Blackout_bool>().hasFallen);
        Assert.Equal(1, hole.GetComponent<VitaminHoleScoreScript>().score);
        Assert.Equal(1, ResultsText().GetComponent<GetPuzzleNameScript>().record);

        // A tilt along y lifts the pill back out, so the score drops to 0 and the pill is expected
        // at y 0.2.
        Input.gyro.gravity = new Vector3(0, 0.9f, -0.3f);
        for (int i = 0; i < 300 && pill.GetComponent<Blackout_bool>().hasFallen; i++) Frames(1);
        Assert.Equal(0, hole.GetComponent<VitaminHoleScoreScript>().score);
        Assert.Equal(0.2f, pill.transform.position.y, 2);
    }

    [Fact]
    public void BowlingSinksBallsAndDropsANewOneOnEOnceNoneWaits()
    {
        GameObject prefab = null, manager = null;
        Load("BowlingPuzzle", () =>
        {
            Persistent();
            var holeAt = Make("BowlingHole", null, null, new Vector3(3, 0, 0));
            holeAt.AddComponent<SphereCollider>().radius = 0.5f;
            // The prefab is inactive and kinematic. Slot 0 gets an active copy, and slots 1 and 2
            // start null for the dropper to fill.
            prefab = Engine.Prefab(() =>
            {
                var ball = new GameObject("Bowl");
                ball.transform.position = new Vector3(0, 1, 0);
                ball.AddComponent<Rigidbody>().isKinematic = true;
                ball.AddComponent<SphereCollider>().radius = 0.4f;
                ball.AddComponent<Blackout_bool>();
                ball.AddComponent<BowlingPuzzle_trapHoles>().holes = new[] { holeAt };
                ball.SetActive(false);
                return ball;
            });
            manager = Make("BallManager");
            var first = Object.Instantiate(prefab);
            first.SetActive(true);
            manager.AddComponent<BallManager>().Balls = new[] { first, null, null };
            manager.AddComponent<BowlingPuzzle_DisplayInstructions>().BallManager = manager;
            var win = manager.AddComponent<BlackoutVictoryScript>();
            win.BallManager = manager;
            win.requiredSpheresInPlace = 3;
            var dropper = Make("Dropper").AddComponent<BowlingPuzzle_CreateBall>();
            dropper.BallManager = manager;
            dropper.prefab = prefab;
        });
        Frames(1);
        float start = Time.time;
        Assert.Null(GUI.lastBox);
        var balls = manager.GetComponent<BallManager>().Balls;
        // E is pressed while the first ball still waits, so no new ball may appear.
        Input.Press(KeyCode.E);
        Frames(1);
        Assert.Single(GameObject.FindObjectsOfType<BowlingPuzzle_trapHoles>());

        for (int i = 0; i < 3; i++)
        {
            // At x 3.4 the 0.4-radius ball overlaps the hole's 0.5-radius sphere at x 3.
            balls[i].transform.position = new Vector3(3.4f, 0, 0);
            Frames(10);
            Assert.Equal(-0.9f, balls[i].transform.position.y, 3);
            Assert.False(VictoryShown());
            // hasFallen is set by hand so the message box and the dropper react to it.
            balls[i].GetComponent<Blackout_bool>().hasFallen = true;
            Frames(1);
            if (i == 2) break;
            Assert.Equal("Press 'E' to drop\na new ball.", GUI.lastBox);
            Input.Press(KeyCode.E);
            Frames(2);
            Assert.Null(GUI.lastBox);
            Assert.NotNull(balls[i + 1]);
            Assert.False(balls[i + 1].GetComponent<Rigidbody>().isKinematic);
            // A second E right after a drop must not add another ball, so the count stays at i +
            // 2.
            Input.Press(KeyCode.E);
            Frames(1);
            Assert.Equal(i + 2, GameObject.FindObjectsOfType<BowlingPuzzle_trapHoles>().Length);
        }
        Assert.True(VictoryShown());
        // The record is expected to be the time elapsed since the first frame.
        Assert.Equal(Time.time - start, ResultsText().GetComponent<GetPuzzleNameScript>().record, 3);
    }

    [Fact]
    public void BallManagerFillsItsSlotsAndTheFlipMessageShowsWhileItIsEmpty()
    {
        GameObject message = null, withBalls = null;
        BallManager empty = null;
        Load("RadioTubeTrick", () =>
        {
            message = Make("Respawn");
            var manager = Make("EmptyManager");
            empty = manager.AddComponent<BallManager>();
            empty.Balls = new GameObject[0];
            Make("Flip").AddComponent<FlipMessage>().BallManager = manager;
            withBalls = Make("Manager");
            withBalls.AddComponent<BallManager>().Balls = new GameObject[2];
        });
        Frames(1);
        // The Respawn object shows while its BallManager has no balls.
        Assert.True(message.activeSelf);
        var first = Make("First");
        var slots = withBalls.GetComponent<BallManager>();
        // Add fills null slots in order. The third Add finds both slots full, and the first two
        // must stay unchanged.
        slots.Add(first);
        slots.Add(Make("Second"));
        slots.Add(Make("Third"));
        Assert.Same(first, slots.Balls[0]);
        Assert.Equal("Second", slots.Balls[1].name);
    }
}
