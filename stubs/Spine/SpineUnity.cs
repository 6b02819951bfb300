// Stand-in for the Spine runtime's Unity components (spine-unity: SkeletonRenderer, SkeletonAnimation, SkeletonDataAsset, BoneFollower); nothing is drawn.
using Spine;
using UnityEngine;

// The game names these both with `using Spine.Unity;` and with `using UnityEngine;` alone: the global-namespace
// declarations serve both (C# looks in the global namespace before the usings), and Spine.Unity derives from them.
namespace Spine.Unity
{
	public class SkeletonAnimation : global::SkeletonAnimation { }
}

/// <summary>The exported skeleton (art). With none here, SkeletonData follows its no-art rule.</summary>
public class SkeletonDataAsset : ScriptableObject
{
	public float defaultMix = 0.2f;
	SkeletonData skeletonData;

	public SkeletonData GetSkeletonData (bool quiet)
	{
		return skeletonData ?? (skeletonData = new SkeletonData());
	}
}

[RequireComponent(typeof(MeshRenderer))]
public class SkeletonRenderer : MonoBehaviour
{
	public SkeletonDataAsset skeletonDataAsset;
	public Skeleton skeleton;

	public Skeleton Skeleton { get { return skeleton; } }

	public virtual void Awake ()
	{
		if (skeletonDataAsset == null) skeletonDataAsset = new SkeletonDataAsset();
		skeleton = new Skeleton(skeletonDataAsset.GetSkeletonData(false));
	}

	public Renderer GetRenderer ()
	{
		return GetComponent<Renderer>();
	}

	/// <summary>Separate renderers for submeshes are made from the art's draw order; there are none here.</summary>
	public SkeletonRenderer[] GetSubmeshRenderers ()
	{
		return new SkeletonRenderer[0];
	}
}

public class SkeletonAnimation : SkeletonRenderer
{
	public Spine.AnimationState state;
	public bool loop;
	public float timeScale = 1;

	public string AnimationName
	{
		get {
			TrackEntry entry = state != null ? state.GetCurrent(0) : null;
			return entry == null ? null : entry.Animation.Name;
		}
	}

	public override void Awake ()
	{
		base.Awake();
		state = new Spine.AnimationState(new AnimationStateData(skeleton.data) { DefaultMix = skeletonDataAsset.defaultMix });
	}

	/// <summary>Advances the animation by this frame's time (Unity calls it every frame while enabled).</summary>
	public virtual void Update ()
	{
		if (state != null) state.Update(Time.deltaTime * timeScale);
	}
}

/// <summary>Keeps its object on a bone of the skeleton (bones come from the art).</summary>
public class BoneFollower : MonoBehaviour
{
	public SkeletonRenderer skeletonRenderer;
}
