using UnityEngine;

/// <summary>
/// The two-finger twist gesture. Calculate (called every frame by each TouchObject) sets
/// turnAngleDelta to how far, in degrees, the line from the first touch to the second turned since
/// the previous frame: positive counter-clockwise, wrapped to (-180, 180]. It is 0 unless the same
/// two fingers were down when it was last calculated. Several callers in one frame get the same value.
/// </summary>
public static class TouchController
{
    public static float turnAngleDelta;

    static int calculatedFrame = -1;
    static bool hadTwoTouches;
    static int lastFirstFinger, lastSecondFinger;
    static float lastAngle;
    static float previousAngle;

    public static void Calculate()
    {
        bool newFrame = Time.frameCount != calculatedFrame;
        calculatedFrame = Time.frameCount;
        if (newFrame)
        {
            // The angle the previous frame ended with is where this frame's turn is measured from.
            previousAngle = lastAngle;
        }

        if (Input.touchCount != 2)
        {
            turnAngleDelta = 0;
            hadTwoTouches = false;
            return;
        }

        UnityEngine.Touch first = Input.GetTouch(0);
        UnityEngine.Touch second = Input.GetTouch(1);
        Vector2 line = second.position - first.position;
        float angle = (float)(System.Math.Atan2(line.y, line.x) * Mathf.Rad2Deg);

        bool sameFingers = hadTwoTouches && first.fingerId == lastFirstFinger && second.fingerId == lastSecondFinger;
        turnAngleDelta = sameFingers ? DeltaAngle(previousAngle, angle) : 0;

        if (newFrame)
        {
            hadTwoTouches = true;
            lastFirstFinger = first.fingerId;
            lastSecondFinger = second.fingerId;
        }
        lastAngle = angle;
        if (!sameFingers)
        {
            previousAngle = angle;
        }
    }

    /// <summary>The shortest turn from one angle to another, in (-180, 180].</summary>
    static float DeltaAngle(float from, float to)
    {
        float delta = (to - from) % 360f;
        if (delta > 180f)
        {
            delta -= 360f;
        }
        else if (delta <= -180f)
        {
            delta += 360f;
        }
        return delta;
    }
}
