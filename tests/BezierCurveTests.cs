/*
 * Checks BezierCurve in two ways: its rect bounds the four control points, and on a straight curve
 * its samples and Get agree at the ends and the middle.
 */
using UnityEngine;
using Xunit;

public class BezierCurveTests : GameTest
{
	[Fact]
	public void BoundsSpanTheControlPoints()
	{
		BezierCurve curve = new BezierCurve(new Vector2(0f, 0f), new Vector2(-10f, 50f), new Vector2(120f, 80f), new Vector2(100f, 0f));

		// x runs from -10 to 120, so the width is 130; y runs from 0 to 80, so the height is 80.
		Assert.Equal(new Rect(-10f, 0f, 130f, 80f), curve.rect);
	}

	[Fact]
	public void SamplesLieHalfAUnitApartAndGetPicksTheNearest()
	{
		// Evenly spaced control points on a line: the curve runs 100 units at an even pace.
		BezierCurve curve = new BezierCurve(new Vector2(0f, 0f), new Vector2(100f / 3f, 0f), new Vector2(200f / 3f, 0f), new Vector2(100f, 0f));

		Assert.Equal(100f, curve.aproxLength, 2);
		Assert.InRange(curve.points.Length, 200, 201);
		Assert.Equal(0.5f, Vector2.Distance(curve.points[0], curve.points[1]), 3);
		Assert.Equal(0f, curve.Get(0f).x);
		Assert.Equal(curve.points[curve.points.Length - 1], curve.Get(1f));
		Assert.Equal(curve.points[curve.points.Length / 2], curve.Get(0.5f));
	}
}
