// Stand-in for the cubic Bezier snippet the game used: p0 and p3 are the ends, p1 and p2 the handles as
// offsets from p0 and p3 (the callers pass zero handles for a straight pull). p3 may be moved between calls.
using UnityEngine;

public class Bezier
{
    public Vector3 p0, p1, p2, p3;

    public Bezier(Vector3 v0, Vector3 v1, Vector3 v2, Vector3 v3)
    {
        p0 = v0; p1 = v1; p2 = v2; p3 = v3;
    }

    public Vector3 GetPointAtTime(float t)
    {
        Vector3 c1 = p0 + p1, c2 = p3 + p2;
        float u = 1f - t;
        return p0 * (u * u * u) + c1 * (3f * u * u * t) + c2 * (3f * u * t * t) + p3 * (t * t * t);
    }
}
