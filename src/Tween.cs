/*
 * Animates a Vector3 along a quadratic ease-out over a set duration, passing each frame's value to
 * an update callback and invoking finish once the end is reached. ValueTo keeps one Tween per
 * GameObject, so calling it again restarts that object's tween with new settings and callbacks.
 */
using System;
using UnityEngine;

public class Tween : MonoBehaviour
{
	private Vector3 from;
    private Vector3 to;
    private float duration;
    private Action<Vector3> update;
    private Action finish;

    private float elapsedtime;
    private bool working;


    public static Vector3 ValueTo(GameObject obj, Vector3 from, Vector3 to, float duration, Action<Vector3> update = null, Action finish = null)
    {
        Tween _tw = obj.GetComponent<Tween>();
        if (!_tw)
        {
            _tw = obj.AddComponent<Tween>();
        }
        _tw.elapsedtime = 0;
        _tw.working = true;
        _tw.enabled = true;

        _tw.from = from;
        _tw.to = to;
        _tw.duration = duration;
        _tw.update = update;
        _tw.finish = finish;

        return Vector3.zero;
    }

    private static Vector3 QuadOut(Vector3 start, Vector3 end, float duration, float elapsedTime)
    {
        if (elapsedTime >= duration)
        {
            return end;
        }
        // Example: start 0, end 10, duration 1 and elapsed 0.5 give 0.5 * -1.5 * -10 = 7.5.
        return ((elapsedTime / duration) * (elapsedTime / duration - 2) * -(end - start) + start);
    }
    
    void Update()
    {
        if (working)
        {
            elapsedtime += Time.deltaTime;
            Vector3 val = QuadOut(from, to, duration, elapsedtime);
            if (update != null) update(val);

            if (elapsedtime >= duration){
                working = false;
                // Stays disabled until ValueTo re-enables it.
                this.enabled = false;
                if (finish != null) finish();
            }
        }
    }
}
