/*
 * Holds a main point, two control points and two curve references the constructor leaves unset.
 */
using UnityEngine;

public class BezierPoint
{
    public Vector2 main;
    public Vector2 control1, control2;
    public BezierCurve curve1, curve2;

    public BezierPoint (Vector2 m, Vector2 l, Vector2 r)
    {
        main = m;
        control1 = l;
        control2 = r;
    }
}
