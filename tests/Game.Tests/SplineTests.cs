using UnityEngine;
using Xunit;

// The spline the path icons and the token walk: an equal share of t for each of its cubic curves.
public class SplineTests
{
	[Fact]
	public void GetPointRunsAlongEachCurveInTurn()
	{
		EngineHost.Reset();
		BezierSpline spline = new GameObject("spline").AddComponent<BezierSpline>();
		spline.points = new[] { Vector3.zero, new Vector3(1, 0, 0), new Vector3(2, 0, 0), new Vector3(3, 0, 0), new Vector3(3, 1, 0), new Vector3(3, 2, 0), new Vector3(3, 3, 0) };
		Assert.Equal(new Vector3(1.5f, 0, 0), spline.GetPoint(0.25f));
		Assert.Equal(new Vector3(3, 1.5f, 0), spline.GetPoint(0.75f));
		Assert.Equal(new Vector3(3, 3, 0), spline.GetPoint(1f));
	}
}
