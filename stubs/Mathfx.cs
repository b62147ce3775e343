// Stand-in for the Mathfx helper script: the point of a cubic Bezier curve at t.
using UnityEngine;

public class Mathfx
{
	public static Vector2 CubicBezier(float t, Vector2 p0, Vector2 p1, Vector2 p2, Vector2 p3)
	{
		float u = 1f - t;
		float a = u * u * u, b = 3f * u * u * t, c = 3f * u * t * t, d = t * t * t;
		return new Vector2(a * p0.x + b * p1.x + c * p2.x + d * p3.x, a * p0.y + b * p1.y + c * p2.y + d * p3.y);
	}
}
