/*
 * Checks how device input drives the puzzles. Gyro gravity becomes scaled world gravity, the gyro
 * rotation rate turns a board, and accelerometer input pushes a body. Shakes, face-up flips, taps,
 * clicks and the J key kick rigidbodies or turn a cog wheel. Tests set Input fields directly, step
 * frames with an optional time step, and read back Physics.gravity, velocities, positions and
 * angles. Physics.gravity is global, so tests that depend on its value either let GyroRotate set
 * it or assign it before stepping.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TiltTests : GameTest
{
    [Fact]
    public void TiltingTheDeviceTiltsGravityAndRecalibratingMakesItFlat()
    {
        GameObject message = null;
        Rigidbody cootie = null;
        Load("Blackout", () =>
        {
            // gravityScale 200 makes flat gravity 9.8 × 200 = 1960 downward, as the first
            // assertion expects.
            Make("Board").AddComponent<GyroRotate>().gravityScale = 200;
            var recalibrate = Make("Recalibrate").AddComponent<RecalibrateGyro>();
            message = Make("Message", recalibrate.gameObject);
            cootie = Ball("Cootie", Vector3.zero).GetComponent<Rigidbody>();
            cootie.gameObject.AddComponent<Cootie_StopSliding>();
        });
        Frames(2);
        AssertNear(new Vector3(0, -1960, 0), Physics.gravity);
        // Tilt(d) is (sin d, 0, -cos d): 0° is the flat reading (0,0,-1), and larger angles lean
        // the reading towards +x.
        Vector3 Tilt(double degrees) => new Vector3((float)System.Math.Sin(degrees * System.Math.PI / 180), 0, -(float)System.Math.Cos(degrees * System.Math.PI / 180));
        Input.gyro.gravity = Tilt(5);
        Frames(2);
        // At a 5° tilt the cootie is held kinematic with zero velocity, while at 80° it is
        // released and slides towards +x.
        Assert.True(cootie.isKinematic);
        AssertNear(Vector3.zero, cootie.velocity);
        Input.gyro.gravity = Tilt(80);
        Frames(2);
        Assert.False(cootie.isKinematic);
        Assert.True(cootie.velocity.x > 0);

        Input.gyro.gravity = new Vector3(1, 0, 0);
        Frames(1);
        // A reading of (1,0,0) adds 1 × 1960 on x and keeps y at -1960.
        AssertNear(new Vector3(1960, -1960, 0), Physics.gravity);
        Input.gyro.gravity = new Vector3(0, -0.6f, -0.8f);
        Frames(1);
        // A reading y of -0.6 gives z = -0.6 × 1960 = -1176.
        AssertNear(new Vector3(0, -1960, -1176), Physics.gravity);

        // Recalibrating while the reading is (0,-0.6,-0.8) makes that reading flat and hides the
        // message; (0,0,-1) then differs by +0.6 in y, and the expected z is +1176.
        Object.FindObjectOfType<RecalibrateGyro>().Recalibrate();
        Frames(1);
        AssertNear(new Vector3(0, -1960, 0), Physics.gravity);
        Assert.False(message.activeSelf);
        Input.gyro.gravity = new Vector3(0, 0, -1);
        Frames(1);
        AssertNear(new Vector3(0, -1960, 1176), Physics.gravity);
    }

    [Fact]
    public void GyroTurnsByTheRotationRateOnlyWithAGyroscope()
    {
        GameObject withGyro = null;
        Load("Motorist", () => { withGyro = Make("Board"); withGyro.AddComponent<Gyro>().sensitivity = 1; });
        Input.gyro.rotationRate = new Vector3(-90, 0, 0);
        // With no gyroscope reported, a rate of -90 over a 0.5 s frame leaves the board unturned.
        Frames(1, 0.5f);
        Assert.Equal(Quaternion.identity, withGyro.transform.rotation);

        SystemInfo.supportsGyroscope = true;
        Load("Motorist", () => { withGyro = Make("Board"); withGyro.AddComponent<Gyro>().sensitivity = 1; });
        Frames(1, 0.5f);
        // With a gyroscope, 90 × 0.5 s × sensitivity 1 gives 45° about x; the screen is also
        // expected to be set to LandscapeLeft, and Calibrate returns the board to identity.
        Assert.Equal(45, withGyro.transform.eulerAngles.x, 2);
        Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
        withGyro.GetComponent<Gyro>().Calibrate();
        Assert.Equal(Quaternion.identity, withGyro.transform.rotation);
    }

    [Fact]
    public void AccelerometerPushesItsBodyAndTheGyroIsShown()
    {
        Rigidbody body = null;
        Text shown = null;
        Load("Cootie", () =>
        {
            body = Ball("Ball", Vector3.zero).GetComponent<Rigidbody>();
            body.useGravity = false;
            body.gameObject.AddComponent<AccelInput>();
            shown = Make("Gyro").AddComponent<Text>();
            shown.gameObject.AddComponent<DisplayGyro>().text = shown;
        });
        Input.acceleration = new Vector3(1, 2, 3);
        Frames(2, 0.5f);
        // The expected velocity (0.5,1.5,1) is half of (1,3,2), which is the acceleration (1,2,3)
        // with y and z swapped.
        AssertNear(new Vector3(0.5f, 1.5f, 1), body.velocity);
        // The gyro text shows one axis per line.
        Assert.Equal("X: 0\nY: 0\nZ: -1", shown.text);
    }

    [Fact]
    public void CameraTiltSwitchesAndCentresOfMassFollowGravity()
    {
        CameraTilt cameraTilt = null;
        GameObject follower = null;
        Rigidbody pill = null;
        Load("Television", () =>
        {
            cameraTilt = Make("Camera").AddComponent<CameraTilt>();
            (cameraTilt.x, cameraTilt.y, cameraTilt.z) = (30, 0, 0);
            follower = Make("COM", Make("Capsule"));
            follower.AddComponent<COMFollowBall>();
            pill = Make("Pill").AddComponent<Rigidbody>();
            var centre = pill.gameObject.AddComponent<CenterOfGravity>();
            centre.pillBall = Make("Weight", pill.gameObject, null, new Vector3(0, 0.3f, 0));
        });
        // Gravity is set before stepping because the follower and the centre of mass are expected
        // to follow it: (0,-9.8,0) normalised is (0,-1,0).
        Physics.gravity = new Vector3(0, -9.8f, 0);
        Frames(1);
        // The first ChangeCam applies the tilt of 30° about x, and the second sets the camera back
        // to zero.
        cameraTilt.ChangeCam();
        Assert.Equal(30, cameraTilt.transform.eulerAngles.x, 2);
        cameraTilt.ChangeCam();
        Assert.Equal(Vector3.zero, cameraTilt.transform.eulerAngles);
        AssertNear(new Vector3(0, -1, 0), follower.transform.localPosition);
        // The pill's centre of mass takes the Weight child's local position.
        AssertNear(new Vector3(0, 0.3f, 0), pill.centerOfMass);
    }
}

public class ShakeTests : GameTest
{
    [Fact]
    public void AShakeKicksTheBallsOncePerDelayAndTurnsTheCogWheel()
    {
        Rigidbody ball = null;
        GameObject wheel = null;
        Load("CogWheelPuzzle", () =>
        {
            var manager = Make("BallManager");
            ball = Ball("Ball", Vector3.zero).GetComponent<Rigidbody>();
            // The null entry in Balls must not stop the kick from reaching the first ball.
            manager.AddComponent<BallManager>().Balls = new[] { ball.gameObject, null };
            Make("Input").AddComponent<TapInput>().BallManager = manager;
            wheel = Make("Wheel", null, "Cog Wheel");
            var clockwise = Make("Clockwise", null, "Cog Trigger").AddComponent<CogwheelSpinTriggers>();
            clockwise.cogwheelObj = wheel;
            clockwise.clockInt = 3;
            Make("Counter", null, "Cog Trigger").AddComponent<CogwheelSpinTriggers>().counterInt = 1;
            Make("Camera", null, "MainCamera").AddComponent<Camera>();
        });
        // 2.1 s pass before the shake; its x of 2 gives 2 × 10 = 20 on x, and y 0.5 adds nothing.
        Engine.Run(2.1f);
        Input.gyro.userAcceleration = new Vector3(2, 0.5f, 0);
        Frames(1);
        AssertNear(new Vector3(20, 0, 0), ball.velocity);
        // The wheel turns 2°, which equals clockInt 3 minus counterInt 1.
        Assert.Equal(2, wheel.transform.eulerAngles.y, 2);
        // Ten more frames bring no second kick, but after two more seconds a second shake adds
        // another 20.
        Frames(10);
        AssertNear(new Vector3(20, 0, 0), ball.velocity);
        Engine.Run(2);
        AssertNear(new Vector3(40, 0, 0), ball.velocity);
    }

    [Fact]
    public void CloverShakePushesRingsAndFlippingMakesBodiesJump()
    {
        Rigidbody ring = null, jumper = null;
        Load("CloverPuzzle", () =>
        {
            ring = Ball("Ring", Vector3.zero, "Ring").GetComponent<Rigidbody>();
            var tap = Make("Input").AddComponent<CloverTapInput>();
            tap.yForce = 2;
            jumper = Ball("Jumper", Vector3.zero, "Untagged").GetComponent<Rigidbody>();
            Make("Flick").AddComponent<DeviceFlickScript>().rigidBodies = new[] { jumper };
        });
        Input.deviceOrientation = DeviceOrientation.FaceUp;
        Engine.Run(2.1f);
        Input.gyro.userAcceleration = new Vector3(0, -3, 1.5f);
        Frames(1);
        // The expected components have magnitudes 1.5 × yForce 2 × 10 = 30 and 3 × 10 = 30.
        AssertNear(new Vector3(0, 30, -30), ring.velocity);

        // Turning to Portrait and back to FaceUp counts as a flip, so the next user acceleration
        // makes the jumper jump.
        Input.deviceOrientation = DeviceOrientation.Portrait;
        Frames(1);
        Input.deviceOrientation = DeviceOrientation.FaceUp;
        Input.gyro.userAcceleration = new Vector3(0, 0, 0.5f);
        Frames(2, 0.01f);
        Assert.Equal(0.01f * 9.8f * 0.5f * 600, jumper.velocity.y, 2);
    }

    [Fact]
    public void HoldingJMakesBodiesJumpAndKeepsTheTelevisionPieceInTheFrame()
    {
        Rigidbody jumper = null;
        GameObject piece = null;
        Load("Television", () =>
        {
            jumper = Make("Jumper").AddComponent<Rigidbody>();
            jumper.useGravity = false;
            Make("Flick").AddComponent<DeviceFlickScript>().rigidBodies = new[] { jumper };
            piece = Make("Piece", null, null, new Vector3(5, 1, -7));
            piece.AddComponent<Television_FlickUnstuck>();
        });
        Frames(1);
        AssertNear(new Vector3(5, 1, -7), piece.transform.position);
        // Holding J for three frames of 0.01 s gives 58.8 upward.
        Input.Press(KeyCode.J);
        Frames(3, 0.01f);
        Assert.Equal(0.01f * 9.8f * 600, jumper.velocity.y, 2);
        // The television piece moves 1.2 towards zero on both x and z, from (5,-7) to (3.8,-5.8).
        AssertNear(new Vector3(3.8f, 1, -5.8f), piece.transform.position);

        // Turning the device from face up and back jumps by its user acceleration.
        Input.Release(KeyCode.J);
        Frames(25);
        // The velocity is read first so the flip's added speed is measured on top of what the J
        // presses left.
        float before = jumper.velocity.y;
        Input.deviceOrientation = DeviceOrientation.FaceUp;
        Frames(1);
        Input.deviceOrientation = DeviceOrientation.Portrait;
        Frames(1);
        Input.deviceOrientation = DeviceOrientation.FaceUp;
        Input.gyro.userAcceleration = new Vector3(0, 0, 0.5f);
        Frames(2, 0.01f);
        Assert.Equal(before + 0.01f * 9.8f * 0.5f * 600, jumper.velocity.y, 2);
    }

    [Fact]
    public void ATapPushesNearbyPiecesAlongTheTilt()
    {
        Rigidbody near = null, far = null, ship = null;
        Load("Turnstile Puzzle", () =>
        {
            // The camera looks straight down from y 20, so a click at the screen centre hits the
            // board at the origin.
            var camera = Make("Camera", null, "MainCamera", new Vector3(0, 20, 0));
            camera.AddComponent<Camera>();
            camera.transform.eulerAngles = new Vector3(90, 0, 0);
            var board = Make("Board");
            board.AddComponent<BoxCollider>().size = new Vector3(20, 1, 20);
            near = Ball("Near", new Vector3(2, 1, 0)).GetComponent<Rigidbody>();
            far = Ball("Far", new Vector3(9, 1, 0)).GetComponent<Rigidbody>();
            ship = Ball("Ship", new Vector3(0, 1, 3), "Untagged").GetComponent<Rigidbody>();
            // Gravity and colliders are turned off on the bodies so they do not fall and the
            // click's ray reaches the board.
            foreach (var body in new[] { near, far, ship }) { body.useGravity = false; body.GetComponent<Collider>().enabled = false; }
            var manager = Make("BallManager");
            manager.AddComponent<BallManager>().Balls = new[] { near.gameObject, far.gameObject };
            Make("Tap").AddComponent<Turnstile_TapMove>().BallManager = manager;
        });
        // Gravity's horizontal part (1,0,0) is the push direction expected below.
        Physics.gravity = new Vector3(1, -9.8f, 0);
        Input.mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
        Input.MouseDown(0);
        Frames(2, 0.1f);
        // Near (2 away) and Ship (3 away) get the push, but Far (9 away) does not; Ship is pushed
        // even though it is not in BallManager.Balls.
        AssertNear(new Vector3(1, 0, 0), near.velocity);
        AssertNear(Vector3.zero, far.velocity);
        AssertNear(new Vector3(1, 0, 0), ship.velocity);
    }

    [Fact]
    public void CogTriggersCountBallsAndTurnTheWheelADegreeAStepOrOnAClick()
    {
        GameObject wheel = null, ball = null;
        CogwheelSpinTriggers trigger = null;
        Load("CogWheelPuzzle", () =>
        {
            var camera = Make("Camera", null, "MainCamera", new Vector3(0, 20, 0));
            camera.AddComponent<Camera>();
            camera.transform.eulerAngles = new Vector3(90, 0, 0);
            wheel = Make("Wheel", null, "Cog Wheel");
            wheel.AddComponent<SphereCollider>().radius = 3;
            trigger = Trigger("Trigger", new Vector3(10, 0, 0), Vector3.one).AddComponent<CogwheelSpinTriggers>();
            trigger.cogwheelObj = wheel;
            trigger.isClockwiseTrigger = true;
            // The ball starts outside the trigger, and after a frame it is moved in so the trigger
            // sees it enter.
            ball = Ball("Ball", new Vector3(10, 0, 3));
        });
        Frames(1);
        ball.transform.position = new Vector3(10, 0, 0);
        Frames(2);
        // One ball inside the clockwise trigger gives clockInt 1 and turns the wheel 1°.
        Assert.Equal(1, trigger.clockInt);
        Assert.Equal(1, wheel.transform.eulerAngles.y, 2);

        Input.mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
        // A centre click hits the wheel's radius-3 sphere and adds another degree.
        Input.MouseDown(0);
        Frames(2);
        Assert.Equal(2, wheel.transform.eulerAngles.y, 2);

        ball.transform.position = new Vector3(10, 0, 5);
        Frames(1);
        // Moving the ball out of the trigger takes clockInt back to 0.
        Assert.Equal(0, trigger.clockInt);

        // Two balls on the clockwise side and one on the counter side: a click turns it clockwise.
        var counter = Trigger("Counter", new Vector3(-10, 0, 0), Vector3.one).AddComponent<CogwheelSpinTriggers>();
        counter.cogwheelObj = wheel;
        Frames(1);
        Ball("Second", new Vector3(10, 0, 0));
        Ball("Third", new Vector3(10, 0, 0));
        Ball("Fourth", new Vector3(-10, 0, 0));
        Frames(2);
        Assert.Equal(1, counter.counterInt);
        float angle = wheel.transform.eulerAngles.y;
        Input.MouseDown(0);
        Frames(2);
        // The click adds 2 − 1 = 1 degree, the clockwise count minus the counter count, in line
        // with 3 − 1 = 2 in the shake test.
        Assert.Equal(angle + 1, wheel.transform.eulerAngles.y, 2);
    }
}
