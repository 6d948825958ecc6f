/*
 * Drives the camera scripts frame by frame, through the example's touch commands and the Input
 * class's mouse fields, and checks the angles and field of view that result. The pivot, its main
 * camera, a CameraFollow and a FllowCamera are each tested on their own. Each rate comes out as a
 * worked number: 40 pixels of drag gives 20 degrees of yaw.
 */
using UnityEngine;
using Xunit;

public class CameraTests : SceneTest
{
    [Fact]
    public void OneFingerTurnsThePivotInWorldYawAndClampedPitch()
    {
        Enter();
        // This extra frame is what sets the case apart from the next test, where the same drag
        // straight after the level button's press leaves the pivot unturned.
        Engine.Frame();
        Transform pivot = Find("ScenseManager/TurnCenter").transform;
        Run("touch 100 100");
        Run("touch 140 100");
        Assert.Equal(20, pivot.eulerAngles.y, 3);
        // A 200-pixel vertical drag is expected to stop the pitch at 280, that is minus 80
        // degrees, while the yaw keeps its 20.
        Run("touch 140 300");
        Assert.Equal(280, pivot.eulerAngles.x, 3);
        Assert.Equal(20, pivot.eulerAngles.y, 3);
    }

    [Fact]
    public void ADragRightAfterAButtonPressDoesNotTurnThePivot()
    {
        Enter();
        Run("touch 100 100");
        Run("touch 140 120");
        // The pivot keeps the 30-degree pitch a level starts with and gains no yaw.
        AssertNear(new Vector3(30, 0, 0), Find("ScenseManager/TurnCenter").transform.eulerAngles);
    }

    [Fact]
    public void TurnpcTurnsThePivotByMouse()
    {
        Enter();
        var order = Find("ScenseManager/TurnCenter").GetComponent<CameraTurnOrder>();
        Input.mouseHeld = true;
        Input.mousePosition = new Vector3(100, 100, 0);
        Engine.Frame();
        // Each Turnpc call follows a frame that takes in the new mouse position, and the 30-pixel
        // move is expected to give 4 degrees of yaw.
        order.Turnpc();
        Input.mousePosition = new Vector3(130, 100, 0);
        Engine.Frame();
        order.Turnpc();
        Assert.Equal(4, order.transform.eulerAngles.y, 3);
    }

    [Fact]
    public void TwoFingersZoomTheMainCameraWithinEightToTwentyFour()
    {
        Enter();
        Camera camera = Find("ScenseManager/TurnCenter/Main Camera").GetComponent<Camera>();
        Run("touch 100 100 200 100");
        // The repeated pair 100 pixels apart sets the baseline. Spreading them to 140 takes the
        // field of view from 16 to 14, and the huge spread stops at the lower bound 8.
        Run("touch 100 100 200 100");
        Run("touch 80 100 220 100");
        Assert.Equal(14, camera.fieldOfView, 3);
        Run("touch 0 100 1000 100");
        Assert.Equal(8, camera.fieldOfView, 3);
        // An empty touch lifts both fingers, so the next pair only sets a new baseline and changes
        // nothing.
        Run("touch");
        Run("touch 100 100 300 100");
        Assert.Equal(8, camera.fieldOfView, 3);
    }

    [Fact]
    public void CameraFollowOrbitsItsPointAndZoomsWithinTwentyThreeToTwentyFive()
    {
        GameObject point = new GameObject("Point");
        point.transform.position = new Vector3(0, 0, 5);
        GameObject follow = new GameObject("Follow");
        follow.transform.position = new Vector3(0, 0, -5);
        Camera camera = follow.AddComponent<Camera>();
        camera.fieldOfView = 24;
        follow.AddComponent<CameraFollow>().folowPoint = point.transform;
        Input.mouseHeld = true;
        Input.mousePosition = new Vector3(100, 100, 0);
        Engine.Frame();
        Input.mousePosition = new Vector3(110, 100, 0);
        Engine.Frame();
        // Ten pixels of drag give 2 degrees, that is pi over 90, of orbit about a point 10 units
        // away.
        float angle = (float)System.Math.PI / 90;
        AssertNear(new Vector3(-10 * Mathf.Sin(angle), 0, 5 - 10 * Mathf.Cos(angle)), follow.transform.position);
        Assert.Equal(2, follow.transform.eulerAngles.y, 3);
        Input.mousePosition = new Vector3(110, 150, 0);
        Engine.Frame();
        Assert.Equal(5, follow.transform.eulerAngles.x, 3);
        AssertNear(point.transform.position - follow.transform.forward * 10, follow.transform.position);
        Run("touch 100 100 200 100");
        Run("touch 100 100 200 100");
        Run("touch 80 100 220 100");
        Assert.Equal(23, camera.fieldOfView, 3);
    }

    [Fact]
    public void FllowCameraTakesTheCamerasYawAlone()
    {
        GameObject camera = new GameObject("Camera");
        camera.transform.Rotate(new Vector3(30, 45, 10), Space.World);
        FllowCamera follower = new GameObject("Follower").AddComponent<FllowCamera>();
        follower.transCamera = camera.transform;
        Engine.Frame();
        AssertNear(new Vector3(0, 45, 0), follower.transform.eulerAngles);
    }
}
