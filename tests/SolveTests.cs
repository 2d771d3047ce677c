/*
 * Checks the per-puzzle solvers that put pieces straight onto their goals, and that the win checks
 * notice the result. Each test builds goals and pieces at known positions and runs the solver in
 * one of three ways: by calling RunWinState directly, through a hold-to-solve button, or by
 * reflection with Press. It then compares the final positions and rotations with AssertNear or
 * angle checks. Several tests call Load more than once to cover more than one puzzle in a single
 * method. Tests that check victory call Persistent first and step time after solving.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SolveTests : GameTest
{
    /// <summary>
    /// Builds a trigger tagged Goal with extent (1,2,1) whose GoalCollider type names the shape
    /// that belongs in it; type stays null when none is given.
    /// </summary>
    static GameObject Goal(string name, Vector3 at, string type = null)
    {
        var goal = Trigger(name, at, new Vector3(1, 2, 1));
        goal.tag = "Goal";
        goal.AddComponent<GoalCollider>().type = type;
        return goal;
    }

    /// <summary>
    /// Calls RunWinState through reflection for solvers used without a typed reference;
    /// GetMethod(string) sees public methods only, so a missing or non-public method gives null and
    /// Invoke then throws.
    /// </summary>
    static void Press(MonoBehaviour solver) => solver.GetType().GetMethod("RunWinState").Invoke(solver, null);

    [Fact]
    public void HoldingSolvePlacesTheShapesOnTheirGoalsAndFinishesThePuzzle()
    {
        HoldPressTrigger solve = null;
        Load("Geometrical", () =>
        {
            Persistent();
            var shapes = new[] { "Circle", "Triangle", "Square", "Hexagon", "Star" };
            // Goals are placed 3 units apart along x at z 6, with holders at z -6, so Square
            // (index 2) has its goal at x 6 and Star (index 4) at x 12; each piece sits at its
            // holder's origin.
            for (int i = 0; i < shapes.Length; i++)
            {
                Goal(shapes[i] + "Goal", new Vector3(3 * i, 0, 6), shapes[i]);
                var holder = Make(shapes[i] + "Holder", null, null, new Vector3(3 * i, 0, -6));
                Piece(shapes[i], Vector3.zero, shapes[i]).transform.SetParent(holder.transform, false);
            }
            var solver = Make("Solver").AddComponent<GeometricalWinState>();
            solve = Make("SolveButton").AddComponent<HoldPressTrigger>();
            solve.onHoldComplete.AddListener(solver.RunWinState);
            Make("Win").AddComponent<AllInGoal>();
        });
        // Three seconds pass with no victory, and then the hold starts and runs for two more
        // seconds.
        Engine.Run(3);
        Assert.False(VictoryShown());
        solve.OnPointerDown(null);
        Engine.Run(2);

        // Square lands on its goal raised to y 0.6 and Triangle turns to 90°, while for Star it is
        // the holder that moves to x 12 and turns to 30°.
        AssertNear(new Vector3(6, 0.6f, 6), GameObject.Find("Square").transform.position);
        Assert.Equal(90, GameObject.Find("Triangle").transform.eulerAngles.y, 2);
        AssertNear(new Vector3(12, 0.6f, 6), GameObject.Find("StarHolder").transform.position);
        Assert.Equal(30, GameObject.Find("StarHolder").transform.eulerAngles.y, 2);
        Assert.True(VictoryShown());
        // The results line quotes the scene name and gives the elapsed time as minutes:seconds.
        Assert.StartsWith("You completed \"Geometrical\" in 0:04!", ResultsText().text);
    }

    [Fact]
    public void PiecesAreMatchedToTheirGoalsByType()
    {
        Load("Turnstile Puzzle", () =>
        {
            // Goal i sits at (i,0,10) and piece i at (i,0,-10), for Red 0, Blue 1, Black 2 and
            // Green 3; these goals carry no tag or GoalCollider, and each piece's type is its
            // colour.
            foreach (var (colour, i) in new[] { "Red", "Blue", "Black", "Green" }.Select((c, i) => (c, i)))
            {
                Make(colour + "Goal", null, null, new Vector3(i, 0, 10));
                Piece(colour, new Vector3(i, 0, -10), colour);
            }
            Make("Spinner").transform.eulerAngles = new Vector3(0, 70, 0);
            Make("Solver").AddComponent<TurnstileWinState>();
        });
        Frames(1);
        Press(Object.FindObjectOfType<TurnstileWinState>());
        // Each piece ends 1.5 from its own goal in a different direction: Red at +z from (0,0,10),
        // Blue at +x from (1,0,10), Black at -z from (2,0,10), and Green at -x from (3,0,10).
        AssertNear(new Vector3(0, 0, 11.5f), GameObject.Find("Red").transform.position);
        AssertNear(new Vector3(2.5f, 0, 10), GameObject.Find("Blue").transform.position);
        AssertNear(new Vector3(2, 0, 8.5f), GameObject.Find("Black").transform.position);
        AssertNear(new Vector3(1.5f, 0, 10), GameObject.Find("Green").transform.position);
        // The spinner, turned 70° in setup, is set back to identity.
        Assert.Equal(Quaternion.identity, GameObject.Find("Spinner").transform.rotation);

        MerryToastWinState toast = null;
        Load("MerryToast", () =>
        {
            toast = Make("Solver").AddComponent<MerryToastWinState>();
            toast.redCups = new[] { Make("Red0", null, null, new Vector3(1, 0, 0)), Make("Red1", null, null, new Vector3(2, 0, 0)) };
            toast.yellowCups = new[] { Make("Yellow0", null, null, new Vector3(-1, 0, 0)) };
            Piece("R0", new Vector3(0, 0, 5), "Red");
            Piece("Y0", new Vector3(0, 0, 6), "Yellow");
            Piece("R1", new Vector3(0, 0, 7), "Red");
            Piece("Odd", new Vector3(0, 0, 8), "Blue");
        });
        Frames(1);
        toast.RunWinState();
        // R1 is moved back before the second run, so that call must place it again: the second red
        // piece goes to the second red cup at x 2.
        GameObject.Find("R1").transform.position = new Vector3(0, 0, 7);
        toast.RunWinState();
        AssertNear(new Vector3(2, 0, 0), GameObject.Find("R1").transform.position);
        AssertNear(new Vector3(-1, 0, 0), GameObject.Find("Y0").transform.position);
        // The blue piece has no cups of its colour, so it stays at z 8 but is turned 90° about z.
        AssertNear(new Vector3(0, 0, 8), GameObject.Find("Odd").transform.position);
        Assert.Equal(90, GameObject.Find("Odd").transform.eulerAngles.z, 2);

        PigybakWinState pigybak = null;
        Load("Pigybak", () =>
        {
            pigybak = Make("Solver").AddComponent<PigybakWinState>();
            pigybak.redGoals = new[] { Make("RedGoal", null, null, new Vector3(3, 0, 0)) };
            pigybak.greenGoals = new[] { Make("GreenGoal", null, null, new Vector3(-3, 0, 0)) };
            Piece("Red", Vector3.zero, "Red");
            Piece("Green", Vector3.zero, "Green");
        });
        Frames(1);
        pigybak.RunWinState();
        // Green is moved away between the two runs, and the second call returns it to its goal, so
        // running twice gives the same layout.
        GameObject.Find("Green").transform.position = new Vector3(0, 0, 9);
        pigybak.RunWinState();
        AssertNear(new Vector3(3, 0, 0), GameObject.Find("Red").transform.position);
        AssertNear(new Vector3(-3, 0, 0), GameObject.Find("Green").transform.position);
    }

    [Fact]
    public void PiecesAreMatchedBySizeAndByName()
    {
        HarlequinWinState harlequin = null;
        Load("Harlequin Puzzle", () =>
        {
            harlequin = Make("Solver").AddComponent<HarlequinWinState>();
            // Small goals sit at y 3, but pieces are expected at y 0.
            harlequin.smallGoals = new[] { Make("S0", null, null, new Vector3(1, 3, 1)), Make("S1", null, null, new Vector3(2, 3, 2)) };
            harlequin.largeGoals = new[] { Make("L0", null, null, new Vector3(-1, 3, -1)) };
            foreach (var (name, size) in new[] { ("Small0", 1), ("Large0", 2), ("Small1", 1) })
                Piece(name, new Vector3(0, 0, 9)).AddComponent<IsCorrectSizeScript>().size = size;
        });
        Frames(1);
        harlequin.RunWinState();
        // Small1, the second piece of size 1, takes the second small goal at (2,2) in x and z, and
        // Large0 takes the only large goal.
        AssertNear(new Vector3(2, 0, 2), GameObject.Find("Small1").transform.position);
        AssertNear(new Vector3(-1, 0, -1), GameObject.Find("Large0").transform.position);

        Load("LuckyHorseshoe", () =>
        {
            var solver = Make("Solver").AddComponent<LuckyHorseshoeWinState>();
            solver.holes = new[] { Make("Hole0", null, null, new Vector3(5, -1, 5)) };
            Piece("Fox", Vector3.zero);
            Piece("Big", Vector3.zero);
            Piece("Small", Vector3.zero);
        });
        Frames(1);
        Press(Object.FindObjectOfType<LuckyHorseshoeWinState>());
        // Fox and Big go to fixed coordinates that match nothing built here, while Small drops
        // into the only hole and is made kinematic.
        AssertNear(new Vector3(-0.1f, 0, -0.79f), GameObject.Find("Fox").transform.position);
        AssertNear(new Vector3(4.32f, 0.8f, 0.75f), GameObject.Find("Big").transform.position);
        AssertNear(new Vector3(5, -1, 5), GameObject.Find("Small").transform.position);
        Assert.True(GameObject.Find("Small").GetComponent<Rigidbody>().isKinematic);

        Load("Aerorace", () =>
        {
            Piece("WhitePill", Vector3.zero, tag: "pillCapsule").transform.eulerAngles = new Vector3(0, 0, 80);
            Piece("Stray", Vector3.zero, tag: "pillCapsule");
            Make("Solver").AddComponent<AeroRaceWinState>();
        });
        Frames(1);
        Press(Object.FindObjectOfType<AeroRaceWinState>());
        // Only WhitePill is moved and set upright; Stray shares its tag but stays at the origin,
        // so the name selects the piece.
        AssertNear(new Vector3(13.01f, 2, -15.71f), GameObject.Find("WhitePill").transform.position);
        Assert.Equal(Quaternion.identity, GameObject.Find("WhitePill").transform.rotation);
        AssertNear(Vector3.zero, GameObject.Find("Stray").transform.position);
    }

    [Fact]
    public void BallsGoToTheGoalsInFindOrderAndFallIntoTheirHolesToWin()
    {
        GameObject[] balls = null;
        Load("Blackout", () =>
        {
            Persistent();
            Make("Board").AddComponent<GyroRotate>();
            for (int i = 0; i < 2; i++)
            {
                // Holes sit at (0,0,5) and (4,0,5) and balls at (0,0,-5) and (4,0,-5); the victory
                // check needs both balls in place.
                var hole = Trigger("Hole" + i, new Vector3(4 * i, 0, 5), new Vector3(1, 3, 1));
                hole.tag = "Goal";
                hole.AddComponent<ChangeBallLayer>();
            }
            balls = Enumerable.Range(0, 2).Select(i => Piece("Ball" + i, new Vector3(4 * i, 0, -5))).ToArray();
            foreach (var ball in balls) ball.AddComponent<Blackout_bool>();
            var manager = Make("BallManager");
            manager.AddComponent<BallManager>().Balls = balls;
            var win = Make("Win").AddComponent<BlackoutVictoryScript>();
            win.BallManager = manager;
            win.requiredSpheresInPlace = 2;
            Make("Solver").AddComponent<BlackoutWinState>();
        });
        Frames(1);
        Press(Object.FindObjectOfType<BlackoutWinState>());
        // Ball1 goes to the hole at x 4, raised to y 0.6, and three frames later both balls count
        // and victory shows.
        AssertNear(new Vector3(4, 0.6f, 5), balls[1].transform.position);
        Frames(3);
        Assert.True(VictoryShown());
    }

    [Fact]
    public void AmericanWayFillsThePansAndWins()
    {
        Load("AmericanWay", () =>
        {
            Persistent();
            for (int i = 0; i < 2; i++)
            {
                var pan = Trigger("Pan" + i, new Vector3(6 * i, 0, 0), new Vector3(2, 1, 2)).AddComponent<Holding3Script>();
                // Each pan starts with an empty heldObjs list.
                pan.heldObjs = new System.Collections.Generic.List<GameObject>();
            }
            for (int i = 0; i < 6; i++) Piece("Ball" + i, new Vector3(i, 0, 9));
            Make("Win").AddComponent<AmericanWayVictory>();
            Make("Solver").AddComponent<AmericanWayWinState>();
        });
        Frames(1);
        Press(Object.FindObjectOfType<AmericanWayWinState>());
        // Ball5, the last of the six balls, ends at the second pan's centre at x 6.
        AssertNear(new Vector3(6, 0, 0), GameObject.Find("Ball5").transform.position);
        Frames(3);
        Assert.True(VictoryShown());
    }

    [Fact]
    public void QueenMaryPlacesTheBallsFirstAndTheShipOnTheSecondPress()
    {
        Load("QueenMary", () =>
        {
            Make("Ship");
            Make("Goal0", null, "Goal", new Vector3(1, 0, 1));
            Piece("Ball0", Vector3.zero);
            Make("Solver").AddComponent<QueenMaryWinState>();
        });
        Frames(1);
        var solver = Object.FindObjectOfType<QueenMaryWinState>();
        // The first call places the ball on the Goal-tagged object at y 0.5 and leaves the ship
        // alone; the second moves and rotates the ship to fixed values.
        solver.RunWinState();
        AssertNear(new Vector3(1, 0.5f, 1), GameObject.Find("Ball0").transform.position);
        AssertNear(Vector3.zero, GameObject.Find("Ship").transform.position);
        solver.RunWinState();
        AssertNear(new Vector3(-2.92f, 0.5f, 4.89f), GameObject.Find("Ship").transform.position);
        Assert.Equal(Quaternion.Euler(90, 0, 50), GameObject.Find("Ship").transform.rotation);
    }

    [Fact]
    public void DiscussPlacesTheFirstRowThenTheSecondOnceItsStageIsMet()
    {
        DiscussWinState solver = null;
        Load("Discuss", () =>
        {
            Persistent();
            for (int i = 0; i < 2; i++)
            {
                // The first-row goals are at stage 0 on x 4.27, and the second-row goals are at
                // stage 1 on x -4.2; the lower z goes with i 1.
                Goal("First" + i, new Vector3(4.27f, 0, i == 0 ? 6.48f : 4.03f)).AddComponent<GoalStage>().stage = 0;
                Goal("Second" + i, new Vector3(-4.2f, 0, i == 0 ? 6.37f : 3.92f)).AddComponent<GoalStage>().stage = 1;
            }
            Make("Win").AddComponent<DiscussGoalCheck>();
            solver = Make("Solver").AddComponent<DiscussWinState>();
            solver.pieces = new[] { Piece("Disc0", Vector3.zero), Piece("Disc1", new Vector3(0, 0, 2)) };
        });
        Frames(1);
        solver.RunWinState();
        // The first press puts Disc1 on the first row; the stage is met, but without the second
        // row there is no victory yet.
        AssertNear(new Vector3(4.26f, 0.5f, 4.03f), solver.pieces[1].transform.position);
        Frames(3);
        Assert.True(Object.FindObjectOfType<DiscussGoalCheck>().stageMet);
        Assert.False(VictoryShown());
        solver.RunWinState();
        // The second press moves Disc1 to the second row's goal at z 3.92, and victory follows
        // three frames later.
        AssertNear(new Vector3(-4.2f, 0.5f, 3.92f), solver.pieces[1].transform.position);
        Frames(3);
        Assert.True(VictoryShown());
    }

    [Fact]
    public void DiversActsOnlyWithFourBallsAndNiagaraScoresFive()
    {
        Load("Divers", () =>
        {
            for (int i = 0; i < 3; i++) Piece("Diver" + i, Vector3.zero);
            Make("Solver").AddComponent<DiversWinState>();
        });
        Frames(1);
        var divers = Object.FindObjectOfType<DiversWinState>();
        // With three divers nothing moves; once a fourth exists, WinState sets Diver3 at a fixed
        // spot and makes it kinematic.
        divers.WinState();
        AssertNear(Vector3.zero, GameObject.Find("Diver0").transform.position);
        Piece("Diver3", Vector3.zero);
        divers.WinState();
        AssertNear(new Vector3(6.2f, -1.72f, 0.59f), GameObject.Find("Diver3").transform.position);
        Assert.True(GameObject.Find("Diver3").GetComponent<Rigidbody>().isKinematic);

        Load("NiagaraPuzzle", () =>
        {
            Persistent();
            Trigger("Basin", new Vector3(0, -5, 0), Vector3.one).AddComponent<NiagaraScoreScript>();
            Piece("Ball", Vector3.zero);
            Make("Solver").AddComponent<NiagraWinState>();
        });
        Frames(1);
        Press(Object.FindObjectOfType<NiagraWinState>());
        // The ball is set at a fixed point, and one frame later the basin's score script leads to
        // victory.
        AssertNear(new Vector3(-5.39f, -1.09f, -8.91f), GameObject.Find("Ball").transform.position);
        Frames(1);
        Assert.True(VictoryShown());
    }
}
