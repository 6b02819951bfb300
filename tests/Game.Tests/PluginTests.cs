using UnityEngine;
using Xunit;

// The game's path finder over the waypoint graph (the w2dp plug-in's stand-in).
public class PluginTests
{
	[Fact]
	public void PathFinderRoutesAroundABlockedLink()
	{
		// a(0,0) -> d(0,4) is the short way to c(2,4) but its link is cantmove, so the route goes a -> b(4,0) -> c.
		w2dp_Waypoint a = Waypoint(0, 0), b = Waypoint(4, 0), c = Waypoint(2, 4), d = Waypoint(0, 4);
		Link(a, b, eWayAction.move); Link(a, d, eWayAction.cantmove);
		Link(b, a, eWayAction.move); Link(b, c, eWayAction.move);
		Link(d, c, eWayAction.move); Link(c, d, eWayAction.move); Link(c, b, eWayAction.move);

		var tracerObject = new GameObject("tracer");
		var tracer = tracerObject.AddComponent<Actor>();
		var finder = tracerObject.AddComponent<PathFinder>();
		finder.SetupMoveToNextWave();
		finder.SetupPathFinder(tracer, new Vector2(2.2f, 4.1f));

		Assert.True(finder.CanUseWayPointPath());
		Assert.Equal(b.Position, finder.GetNearestWaypoint());
		tracer._Position = b.Position;
		Assert.Equal(c.Position, finder.GetNearestWaypoint());
	}

	static w2dp_Waypoint Waypoint(float x, float y)
	{
		var waypoint = new GameObject("waypoint").AddComponent<w2dp_Waypoint>();
		waypoint.transform.position = new Vector3(x, y, 0);
		return waypoint;
	}

	static void Link(w2dp_Waypoint from, w2dp_Waypoint to, eWayAction action)
	{
		from.Neighbours.Add(new w2dp_Waypoint.WayControllor { _action = action, _wayPoint = to });
	}
}
