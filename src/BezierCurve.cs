/*
 * Builds a cubic Bezier curve from four points into an array of precomputed samples, so later
 * lookups are only an index. Init stores the axis-aligned box of the inputs in rect, estimates
 * curve length from a few short chords, then samples at a step chosen from that estimate; Get maps
 * a parameter from 0 to 1 onto the nearest stored sample.
 */
using UnityEngine;
using System.Collections.Generic;

public class BezierCurve : MonoBehaviour
{
    public Vector2[] points;
    public float aproxLength;
    public Rect rect;

    public BezierCurve (Vector2 main, Vector2 control1, Vector2 control2, Vector2 end)
    {
        Init (main, control1, control2, end);
    }

    /// <summary>
    /// t must lie in 0..1 or the index falls outside points; with 200 samples, t = 0.25 gives 0.25
    /// * 199 = 49.75, rounded to index 50.
    /// </summary>
    public Vector2 Get (float t)
    {
        int i = Mathf.RoundToInt (t * (points.Length - 1));
        return points [i];
    }

    void Init(Vector2 p0, Vector2 p1, Vector2 p2, Vector2 p3)
    {
        Vector2 topLeft = new Vector2 (Mathf.Infinity, Mathf.Infinity);
        Vector2 bottomRight = new Vector2 (Mathf.NegativeInfinity, Mathf.NegativeInfinity );

        topLeft.x = Mathf.Min (topLeft.x, p0.x);
        topLeft.x = Mathf.Min (topLeft.x, p1.x);
        topLeft.x = Mathf.Min (topLeft.x, p2.x);
        topLeft.x = Mathf.Min (topLeft.x, p3.x);

        topLeft.y = Mathf.Min (topLeft.y, p0.y);
        topLeft.y = Mathf.Min (topLeft.y, p1.y);
        topLeft.y = Mathf.Min (topLeft.y, p2.y);
        topLeft.y = Mathf.Min (topLeft.y, p3.y);

        bottomRight.x = Mathf.Max (bottomRight.x, p0.x);
        bottomRight.x = Mathf.Max (bottomRight.x, p1.x);
        bottomRight.x = Mathf.Max (bottomRight.x, p2.x);
        bottomRight.x = Mathf.Max (bottomRight.x, p3.x);

        bottomRight.y = Mathf.Max (bottomRight.y, p0.y);
        bottomRight.y = Mathf.Max (bottomRight.y, p1.y);
        bottomRight.y = Mathf.Max (bottomRight.y, p2.y);
        bottomRight.y = Mathf.Max (bottomRight.y, p3.y);

        // The box spans the four input points, so it contains the curve but may be larger than it.
        rect = new Rect (topLeft.x, topLeft.y, bottomRight.x - topLeft.x, bottomRight.y - topLeft.y);

        List<Vector2> bezierPoints = new List<Vector2> ();

        Vector2 point0 = Mathfx.CubicBezier(0f, p0, p1, p2, p3);//t = 0;
        Vector2 point5 = Mathfx.CubicBezier(0.05f, p0, p1, p2, p3);//t = 0.05;
        Vector2 point10 = Mathfx.CubicBezier(0.1f, p0, p1, p2, p3); //t = 0.1;
        Vector2 point15 = Mathfx.CubicBezier(0.15f, p0, p1, p2, p3);//t = 0.15;

        Vector2 point50 = Mathfx.CubicBezier(0.5f, p0, p1, p2, p3); //t = 0.5;
        Vector2 point55 = Mathfx.CubicBezier(0.55f, p0, p1, p2, p3); //t = 0.55;
        Vector2 point60 = Mathfx.CubicBezier(0.6f, p0, p1, p2, p3); //t = 0.6;

        // Five chords of 0.05 each cover a quarter of the parameter range, hence the factor of
        // four below.
        aproxLength = Vector2.Distance (point0, point5) + Vector2.Distance (point5, point10) + Vector2.Distance (point10, point15) + 
            Vector2.Distance (point50, point55) + Vector2.Distance(point55, point60);
        Debug.Log (Vector2.Distance(point0, point5) + "     " + Vector2.Distance(point10, point15) + "   " + Vector2.Distance(point55, point60));
        aproxLength *= 4f;

        // About two samples per unit of estimated length: a length of 100 gives a step of 0.005
        // and roughly 200 samples, while a zero length gives an infinite step and a single sample
        // at t = 0.
        float tStep = 0.5f/aproxLength ;

        for (float t = 0; t < 1f; t += tStep) {
            bezierPoints.Add (Mathfx.CubicBezier (t, p0, p1, p2, p3));
        }
        points = bezierPoints.ToArray ();
    }
}
