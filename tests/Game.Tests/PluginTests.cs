using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing.Security;
using Xunit;

// The plug-in stand-ins (Spine, Unity IAP, waypoint graph) as the game's own classes drive them.
public class PluginTests
{
	[Fact]
	public void SpineAnimationEndsAndTheQueuedOneTakesOverOverFrames()
	{
		var go = new GameObject("hero");
		go.AddComponent<SkeletonAnimation>();
		var control = go.AddComponent<AnimationControl>();
		control.Init(null, go);
		int ended = 0;

		// As UIHeroSpine.PlayAndAddAnimation does: play once, then queue the looping idle.
		control.PlayAnimation(eUnitAnimation.attack01.ToString(), false, 1f, (state, trackIndex) => ended++);
		control.AddAnimation(eUnitAnimation.standing.ToString(), true);
		FrameLoop.Run(10);
		Assert.Equal(0, ended);
		Assert.True(control.IsPlaying(eUnitAnimation.attack01));

		// An animation without art lasts Spine.SkeletonData.DefaultDuration (1 s = 30 frames).
		FrameLoop.Run(30);
		Assert.Equal(1, ended);
		Assert.True(control.IsPlaying(eUnitAnimation.standing));
	}

	[Fact]
	public void IapStoreInitialisesAndAnswersAPurchaseUnpaid()
	{
		var iap = new GameObject("iap").AddComponent<SDKIAPModule>();
		object initialised = null;
		iap.InitializeModule(new List<string> { "gem_100" }, result => initialised = result);
		FrameLoop.Step();
		Assert.Equal("true", initialised);

		object paid = null;
		iap.Pay(result => paid = result, "gem_100");
		FrameLoop.Step();
		Assert.Equal("PaymentDeclined", paid);
		Assert.False(iap.IsPaySuccess());
	}

	[Fact]
	public void ReceiptWithoutAValidStoreSignatureIsRejected()
	{
		var validator = new CrossPlatformValidator(GooglePlayTangle.Data(), AppleTangle.Data(), UnityChannelTangle.Data(), Application.identifier);
		string forged = "{\"Store\":\"GooglePlay\",\"TransactionID\":\"t1\",\"Payload\":\"{\\\"json\\\":\\\"{}\\\",\\\"signature\\\":\\\"AAAA\\\"}\"}";
		Assert.Throws<IAPSecurityException>(() => validator.Validate(forged));
		Assert.Throws<IAPSecurityException>(() => validator.Validate("not a receipt"));
	}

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
