/*
 * Tests the win checks of each puzzle by building a small scene inside Load, moving pieces
 * straight to goal positions, and stepping time with Frames or Engine.Run before asserting on the
 * victory screen and the check components. Each test first puts pieces in a state that must not
 * win and then makes one change that must win, so it checks both sides of each rule. The static
 * Goal helper builds the goal objects that several tests use.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WinTests : GameTest
{
    /// <summary>
    /// Builds a GoalCollider on a unit-size Trigger object, optionally under a parent, and sets its
    /// type. When type is left null, the goal has no type filter, as the AnyGoal case in the first
    /// test relies on.
    /// </summary>
    static GoalCollider Goal(string name, Vector3 at, string type = null, GameObject parent = null)
    {
        var goal = Trigger(name, at, Vector3.one);
        if (parent != null) goal.transform.SetParent(parent.transform);
        var collider = goal.AddComponent<GoalCollider>();
        collider.type = type;
        return collider;
    }

    [Fact]
    public void EveryGoalHoldingItsPieceWinsOnceWithTheTimeAsRecord()
    {
        GameObject red = null, blue = null;
        // Records are saved so that the new time can be compared with a stored best.
        SaveRecords(c => { });
        Load("PigsInClover", () =>
        {
            Persistent();
            Goal("RedGoal", new Vector3(5, 0, 0), "Red");
            Goal("AnyGoal", new Vector3(-5, 0, 0));
            red = Piece("Red", new Vector3(0, 0, 5), "Red");
            blue = Piece("Blue", new Vector3(0, 0, -5), "Blue");
            Make("Win").AddComponent<AllInGoal>();
        });
        Engine.Run(10);
        // The pieces are first swapped: Blue sits in the goal typed Red, so not every goal holds a
        // matching piece and no victory may show.
        blue.transform.position = new Vector3(5, 0, 0);
        red.transform.position = new Vector3(-5, 0, 0);
        Frames(2);
        Assert.False(VictoryShown());
        blue.transform.position = new Vector3(-5, 0, 0);
        red.transform.position = new Vector3(5, 0, 0);
        // Once each piece is in a goal that accepts it, the win is expected. The asserted text and
        // BestPigsinCloverTime both give 10 seconds, which marks it as a new record.
        Engine.Run(5);

        Assert.True(VictoryShown());
        Assert.Equal("You completed \"Pigs in Clover\" in 0:10!\n\nNEW RECORD!", ResultsText().text);
        Assert.Equal(10, GameControl.control.BestPigsinCloverTime, 0);
        // AllInGoal is expected to disable itself after the win, so the victory is reported only
        // once.
        Assert.False(Object.FindObjectOfType<AllInGoal>().enabled);
    }

    [Fact]
    public void RodGoalsCountOnlyAtTheirAngles()
    {
        GoalCollider goal = null;
        GameObject rod = null;
        Load("KeepEmRollingForVictory", () =>
        {
            goal = Goal("RodGoal", Vector3.zero);
            // The goal accepts the rod only at a y rotation of 90 or 270 degrees.
            goal.yRotations = new[] { 90f, 270f };
            rod = Piece("Rod", Vector3.zero);
        });
        rod.transform.eulerAngles = new Vector3(0, 45, 0);
        Frames(2);
        Assert.False(goal.isInGoal);
        // 268 degrees is 2 degrees from 270, and the test expects it to count. 45 degrees is 45
        // degrees from the nearest allowed angle, so it must not count.
        rod.transform.eulerAngles = new Vector3(0, 268, 0);
        Frames(1);
        Assert.True(goal.isInGoal);
        // At x = 3 the rod is outside the unit-size goal, so its angle no longer matters.
        rod.transform.position = new Vector3(3, 0, 0);
        Frames(1);
        Assert.False(goal.isInGoal);
    }

    [Fact]
    public void AeroRaceGoalsWaitForThreeCapsules()
    {
        GameObject start = null;
        GameObject[] capsules = null;
        Load("Aerorace", () =>
        {
            Persistent();
            start = Trigger("Start", new Vector3(0, 0, 0), new Vector3(4, 1, 4));
            start.AddComponent<AeroRaceStart>();
            var goal = Goal("Goal", new Vector3(10, 0, 0), parent: start);
            // The goal starts disabled and sits under the start object. A capsule placed in it
            // before the start condition is met must not win.
            goal.enabled = false;
            capsules = Enumerable.Range(0, 3).Select(i => Piece("Capsule" + i, new Vector3(20, 0, 5 * i), tag: "pillCapsule")).ToArray();
            Make("Win").AddComponent<AllInGoal>();
        });
        Frames(1);
        capsules[0].transform.position = new Vector3(10, 0, 0);
        Frames(2);
        Assert.False(VictoryShown());
        // All three capsules are moved inside the 4 by 1 by 4 start area around the origin. The
        // test then expects AeroRaceStart to switch itself off.
        capsules[1].transform.position = new Vector3(1, 0, 0);
        capsules[2].transform.position = new Vector3(-1, 0, 0);
        capsules[0].transform.position = new Vector3(0, 0, 1);
        Frames(2);
        Assert.False(start.GetComponent<AeroRaceStart>().enabled);
        // After the start has fired, one capsule in the goal is expected to be enough to win.
        capsules[0].transform.position = new Vector3(10, 0, 0);
        Frames(2);
        Assert.True(VictoryShown());
    }

    [Fact]
    public void DiscussWinsWhenTheSecondStageFollowsTheFirst()
    {
        GameObject piece = null;
        Load("Discuss", () =>
        {
            Persistent();
            Goal("First", new Vector3(5, 0, 0)).gameObject.AddComponent<GoalStage>().stage = 0;
            Goal("Second", new Vector3(-5, 0, 0)).gameObject.AddComponent<GoalStage>().stage = 1;
            // The disc begins in the stage-1 goal, so stage 1 alone must not set stageMet.
            piece = Piece("Disc", new Vector3(-5, 0, 0));
            Make("Win").AddComponent<DiscussGoalCheck>();
        });
        Frames(3);
        Assert.False(Object.FindObjectOfType<DiscussGoalCheck>().stageMet);
        // Reaching stage 0 sets stageMet but does not win yet. Only a later return to the stage-1
        // goal wins.
        piece.transform.position = new Vector3(5, 0, 0);
        Frames(2);
        Assert.True(Object.FindObjectOfType<DiscussGoalCheck>().stageMet);
        Assert.False(VictoryShown());
        piece.transform.position = new Vector3(-5, 0, 0);
        Frames(2);
        Assert.True(VictoryShown());
    }

    [Fact]
    public void RainbowShowsItsOwnScreenWithTheElapsedTime()
    {
        GameObject victory = null, ball = null;
        SaveRecords(c => { });
        Load("RainbowPuzzle", () =>
        {
            Persistent();
            var goals = Make("Goals");
            Goal("Goal", new Vector3(3, 0, 0), parent: goals);
            var script = goals.AddComponent<RainbowVictoryScript>();
            // The victory screen is child 5 of the first child of UniversalUI, and its info text
            // is that screen's child 2.
            victory = GameObject.Find("UniversalUI").transform.GetChild(0).GetChild(5).gameObject;
            script.victoryScreen = victory;
            script.infoText = victory.transform.GetChild(2).gameObject;
            ball = Piece("Ball", Vector3.zero);
        });
        Engine.Run(4);
        ball.transform.position = new Vector3(3, 0, 0);
        // Elapsed time is about 4.5 seconds at this point, so the text is expected to start with
        // 0:04.
        Engine.Run(0.5f);
        Assert.True(victory.activeSelf);
        Assert.StartsWith("You completed \"The Rainbow Puzzle\" in 0:04", ResultsText().text);
        float record = ResultsText().GetComponent<GetPuzzleNameScript>().record;
        Engine.Run(1);
        // Another second of play must leave the record unchanged, so the record is written once
        // and not on each frame.
        Assert.Equal(record, ResultsText().GetComponent<GetPuzzleNameScript>().record);
    }

    [Fact]
    public void NiagaraIsWonAtFiveBallsInItsBasin()
    {
        GameObject[] balls = null;
        Load("NiagaraPuzzle", () =>
        {
            Persistent();
            Trigger("Basin", new Vector3(0, -5, 0), new Vector3(4, 1, 4)).AddComponent<NiagaraScoreScript>();
            balls = Enumerable.Range(0, 5).Select(i => Piece("Ball" + i, new Vector3(i * 2, 5, 0))).ToArray();
        });
        Frames(1);
        // Four balls in the basin, at its centre, are one short of the five needed.
        foreach (var ball in balls.Take(4)) ball.transform.position = new Vector3(0, -5, 0);
        Frames(2);
        Assert.False(VictoryShown());
        // (1, -5, 0) still lies within the 4 by 4 basin, so this is the fifth ball in it.
        balls[4].transform.position = new Vector3(1, -5, 0);
        Frames(2);
        Assert.True(VictoryShown());
    }

    [Fact]
    public void AmericanWayWinsWithExactlyThreeSlowBallsInEachPanAndTheBeamLeans()
    {
        GameObject[] balls = null;
        GameObject beam = null;
        Load("AmericanWay", () =>
        {
            Persistent();
            var left = Trigger("LeftPan", new Vector3(-5, 0, 0), new Vector3(2, 1, 2)).AddComponent<Holding3Script>();
            var right = Trigger("RightPan", new Vector3(5, 0, 0), new Vector3(2, 1, 2)).AddComponent<Holding3Script>();
            left.heldObjs = new System.Collections.Generic.List<GameObject>();
            right.heldObjs = new System.Collections.Generic.List<GameObject>();
            beam = Make("Beam");
            beam.AddComponent<ScaleMovement>().goals = new[] { left, right };
            balls = Enumerable.Range(0, 7).Select(i => Piece("Ball" + i, new Vector3(0, 0, 5 + i))).ToArray();
            Make("Win").AddComponent<AmericanWayVictory>();
        });
        Frames(1);
        for (int i = 0; i < 3; i++) balls[i].transform.position = new Vector3(5, 0, 0);
        Engine.Run(10);
        // With three balls in the right pan and none in the left, the beam is expected to settle
        // near 300 degrees of yaw after 10 seconds.
        Assert.InRange(beam.transform.localRotation.eulerAngles.y, 299.5f, 300.5f);
        balls[5].GetComponent<Rigidbody>().isKinematic = true;
        // Ball 5 is given an upward velocity of 5, so it counts as a fast ball even though it sits
        // in the left pan.
        balls[5].GetComponent<Rigidbody>().velocity = new Vector3(0, 5, 0);
        for (int i = 3; i < 6; i++) balls[i].transform.position = new Vector3(-5, 0, 0);
        Frames(2);
        Assert.False(VictoryShown());
        // A fourth ball makes the left pan hold more than three. Even after ball 5 is stopped, the
        // exact-count rule must still block the win.
        balls[6].transform.position = new Vector3(-5, 0, 0);
        Frames(2);
        balls[5].GetComponent<Rigidbody>().velocity = Vector3.zero;
        Frames(2);
        Assert.False(VictoryShown());
        // Taking ball 6 out leaves exactly three slow balls in each pan, which is the winning
        // state.
        balls[6].transform.position = new Vector3(0, 0, 0);
        Frames(2);
        Assert.True(VictoryShown());
    }

    [Fact]
    public void StartPointWinsWhenEveryBallHasFallenFromTheStartAndATrapResetsIt()
    {
        GameObject[] balls = null;
        GameObject trap = null;
        Image status = null;
        Load("AliceInPuzzleland", () =>
        {
            Persistent();
            // startNumber is 2, matching the two balls created inside the start area.
            Trigger("Start", new Vector3(0, 0, 0), new Vector3(4, 1, 4)).AddComponent<StartPoint>().startNumber = 2;
            balls = Enumerable.Range(0, 2).Select(i => Piece("Ball" + i, new Vector3(i, 0, 0))).ToArray();
            foreach (var ball in balls) ball.AddComponent<Blackout_bool>();
            var manager = Make("BallManager").AddComponent<BallManager>();
            manager.Balls = balls;
            trap = Trigger("Trap", new Vector3(10, 0, 0), Vector3.one);
            trap.AddComponent<AliceInPuzzlelandTrapScript>().ball = manager;
            status = Make("Status").AddComponent<Image>();
            var button = status.gameObject.AddComponent<StatusButton>();
            (button.good, button.bad) = (new Sprite(), new Sprite());
            Make("Win").AddComponent<StartPointVictoryScript>().requiredSpheresInPlace = 2;
        });
        Frames(2);
        // Ball 0 enters the trap, and the status image is expected to switch to the bad sprite.
        balls[0].transform.position = new Vector3(10, 0, 0);
        Frames(2);
        Assert.Same(status.GetComponent<StatusButton>().bad, status.sprite);
        // Marking both balls as fallen is not enough while the trap has been hit.
        foreach (var ball in balls) ball.GetComponent<Blackout_bool>().hasFallen = true;
        Frames(2);
        Assert.False(VictoryShown());

        // Both balls leave the start area and come back, so the start point sees every ball again.
        // The status is then expected to show good, and the victory to appear.
        balls[0].transform.position = new Vector3(0, 0, 20);
        balls[1].transform.position = new Vector3(0, 0, 20);
        Frames(2);
        balls[0].transform.position = Vector3.zero;
        balls[1].transform.position = Vector3.zero;
        Frames(2);
        Assert.Same(status.GetComponent<StatusButton>().good, status.sprite);
        Assert.True(VictoryShown());
    }

    [Fact]
    public void BlackoutWinsWhenEverySlotHoldsAFallenBall()
    {
        GameObject[] balls = null;
        Load("Blackout", () =>
        {
            Persistent();
            balls = Enumerable.Range(0, 2).Select(i => Piece("Ball" + i, new Vector3(i * 3, 0, 0))).ToArray();
            foreach (var ball in balls) ball.AddComponent<Blackout_bool>();
            var manager = Make("BallManager");
            // The third slot of Balls is null, so only two of the three required balls can be
            // counted.
            manager.AddComponent<BallManager>().Balls = new[] { balls[0], balls[1], null };
            var win = Make("Win").AddComponent<BlackoutVictoryScript>();
            win.BallManager = manager;
            win.requiredSpheresInPlace = 3;
        });
        Frames(1);
        foreach (var ball in balls) ball.GetComponent<Blackout_bool>().hasFallen = true;
        Frames(2);
        Assert.False(VictoryShown());
        var third = Piece("Ball2", new Vector3(9, 0, 0));
        third.AddComponent<Blackout_bool>();
        // Add is expected to fill the empty slot. Once the new ball has also fallen, all three
        // slots qualify and the victory shows.
        GameObject.Find("BallManager").GetComponent<BallManager>().Add(third);
        Frames(1);
        third.GetComponent<Blackout_bool>().hasFallen = true;
        Frames(1);
        Assert.True(VictoryShown());
    }
}
