/*
 * Holds four camera speed and sensitivity values, each tagged with a Range attribute that bounds
 * it when edited.
 */
using UnityEngine;

public class CameraSpeedConfiguration
{
    [Range(1f, 200f)]
    public float mainSpeed = 20f;

    [Range(1f, 500f)]
    public float shiftAdd = 50f;

    [Range(1f, 1000f)]
    public float maxShift = 200f;

    [Range(0.01f, 1f)]
    public float camSens = 0.1f;
}
