/*
 * Checks the camera scripts. One controller follows a target until Y frees it, and orbits with the
 * right mouse at a speed set by a slider. A follow camera finds the Player tag and limits its
 * zoom, and a scroll zoom changes field of view or orthographic size. Axes come from Input.axes
 * and keys from Run.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CameraTests : EngineTest
{
    static CameraController Controller()
    {
        CameraController controller = Add<CameraController>("Main Camera");
        controller.target = new GameObject("Player").transform;
        controller.cameraSpeedSlider = Add<Slider>("CameraSpeed");
        return controller;
    }

    [Fact]
    public void CameraFollowsLockedAndStaysWhenYFreesIt()
    {
        CameraController controller = Controller();
        Run(1);
        Assert.Equal(new Vector3(0, 5, -10), controller.transform.position);
        // The target is at the origin, so the look direction is (0, -5, 10) over its length √125 =
        // 11.18, whose z part is 10 / 11.18 = 0.894.
        Assert.Equal(0.894f, controller.transform.forward.z, 3); // looks at the target
        controller.target.position = new Vector3(10, 0, 0);
        Run(60);
        // After one second the camera has moved towards x = 10 but reached neither end, so
        // following is eased rather than instant.
        Assert.InRange(controller.transform.position.x, 0.5f, 9.5f);
        Run(1, KeyCode.Y);
        Vector3 free = controller.transform.position;
        Run(60);
        Assert.Equal(free, controller.transform.position);
        // The Run(60) without keys released Y, so this press is a new key-down that locks the
        // camera again.
        Run(1, KeyCode.Y);
        Assert.True(controller.transform.position.x > free.x);
    }

    [Fact]
    public void FollowcameraFindsThePlayerTagAndZoomsWithinLimits()
    {
        GameObject player = new GameObject("Player") { tag = "Player" };
        player.transform.position = new Vector3(2, 0, 0);
        Followcamera follow = Add<Followcamera>("Camera");
        Input.axes["Mouse ScrollWheel"] = 10;
        Run(120);
        // A scroll of 10 held for two seconds stops the camera at z = -5, five units from the
        // player on z, centred on the player's x of 2.
        Assert.Equal(2f, follow.transform.position.x, 2);
        Assert.Equal(-5f, follow.transform.position.z, 2);
    }

    [Fact]
    public void CameraOrbitsWithRightMouseAtASpeedClampedFromTheSlider()
    {
        CameraController controller = Controller();
        controller.cameraSpeedSlider.value = 20;
        Run(1, KeyCode.Y);
        Input.axes["Mouse X"] = 1;
        Run(2, KeyCode.Mouse1); // 5 x 5 degrees, then the slider's 20 clamped to 10, x 5
        // That makes 75 degrees around the target at radius 10: x = -10 sin 75° = -9.659 and z =
        // -10 cos 75° = -2.588, with y unchanged at 5.
        Assert.Equal(-9.659f, controller.transform.position.x, 3);
        Assert.Equal(5f, controller.transform.position.y, 3);
        Assert.Equal(-2.588f, controller.transform.position.z, 3);
        Run(2);
        Assert.Equal(-2.588f, controller.transform.position.z, 3); // released: no orbit
    }

    [Fact]
    public void ScrollZoomsFieldOfViewAndMovesForwardWithinLimits()
    {
        Camera camera = Add<Camera>("Main Camera");
        camera.gameObject.AddComponent<CameraZoom>();
        camera.transform.position = new Vector3(0, 10, -10);
        Input.axes["Mouse ScrollWheel"] = 1;
        Run(1);
        Assert.Equal(50f, camera.fieldOfView);
        Assert.Equal(new Vector3(0, 10, 0), camera.transform.position);
        Input.axes["Mouse ScrollWheel"] = 100;
        Run(1);
        // A scroll of 100 would narrow the view far below 5, so the field of view is held at that
        // floor.
        Assert.Equal(5f, camera.fieldOfView);
        Assert.Equal(new Vector3(0, 10, 100), camera.transform.position);
        camera.orthographic = true;
        Input.axes["Mouse ScrollWheel"] = -100;
        Run(1);
        // With orthographic on, the scroll changes orthographicSize instead, and -100 is held at
        // the ceiling of 60.
        Assert.Equal(60f, camera.orthographicSize);
    }

    [Fact]
    public void CameraZoomWithoutCameraLogsAnError()
    {
        Add<CameraZoom>();
        Run(1);
        // The error is read back from the console output that EngineTest captures.
        Assert.Contains("Error: CameraZoom script must be attached to a Camera.", log.ToString());
    }
}
