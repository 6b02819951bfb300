// Stand-in for the Spine runtime (spine-csharp, namespace Spine): skeleton data, skins, bones, animations, events; nothing is drawn.
using System.Collections.Generic;

namespace Spine
{
	public class ExposedList<T> : List<T> { }

	public class AtlasPage { }
	public class RegionAttachment { }
	public class MeshAttachment { }
	public class SkinnedMeshAttachment { }
	public class BoundingBoxAttachment { }

	public class Skin { }

	public class Bone
	{
		public float WorldX, WorldY;
	}

	public class Animation
	{
		public readonly string Name;
		public float Duration;
		public Animation (string name, float duration) { Name = name; Duration = duration; }
	}

	/// <summary>A keyed event of an animation (keys come from the art's animation data).</summary>
	public class Event
	{
		readonly string name;
		public int Int;
		public float Float;
		public string String;
		public override string ToString () { return name; }
	}

	/// <summary>
	/// The skeleton's animations, skins and bones would come from the exported art. With no art here,
	/// the rule is: an animation asked for by name exists and lasts DefaultDuration seconds; there are no bones.
	/// </summary>
	public class SkeletonData
	{
		public const float DefaultDuration = 1f;
		readonly Dictionary<string, Animation> animations = new Dictionary<string, Animation>();

		public Animation FindAnimation (string animationName)
		{
			if (string.IsNullOrEmpty(animationName)) return null;
			Animation animation;
			if (!animations.TryGetValue(animationName, out animation))
				animations[animationName] = animation = new Animation(animationName, DefaultDuration);
			return animation;
		}
	}

	public class Skeleton
	{
		public readonly SkeletonData data;
		public float R = 1, G = 1, B = 1, A = 1;

		public Skeleton (SkeletonData data) { this.data = data; }

		public Bone FindBone (string boneName) { return null; }

		/// <summary>A skin picks the art's attachments; with nothing drawn there is nothing to pick.</summary>
		public void SetSkin (string skinName) { }

		public void SetColor (UnityEngine.Color color) { R = color.r; G = color.g; B = color.b; A = color.a; }
	}

	public class AnimationStateData
	{
		public readonly SkeletonData SkeletonData;
		public float DefaultMix;
		public AnimationStateData (SkeletonData skeletonData) { SkeletonData = skeletonData; }
	}

	public class TrackEntry
	{
		public readonly Animation Animation;
		public bool Loop;
		public float Time, Delay, TimeScale = 1;
		internal TrackEntry next;
		public event AnimationState.StartEndDelegate End;

		public TrackEntry (Animation animation, bool loop) { Animation = animation; Loop = loop; }

		public float EndTime { get { return Animation.Duration; } }

		internal void OnEnd (AnimationState state, int trackIndex)
		{
			if (End != null) End(state, trackIndex);
		}
	}

	/// <summary>
	/// Plays animations on tracks as Update advances time. A track's entry ends (End) when it is replaced,
	/// when a queued entry takes over, or when a non-looping entry reaches its end. Event keys would come from
	/// the art, so Event is raised by none here.
	/// Mixing only blends poses, so the queue ignores mix durations.
	/// </summary>
	public class AnimationState
	{
		public delegate void StartEndDelegate (AnimationState state, int trackIndex);
		public delegate void EventDelegate (AnimationState state, int trackIndex, Event e);

		public event StartEndDelegate End;
		public event EventDelegate Event;

		public readonly AnimationStateData Data;
		readonly List<TrackEntry> tracks = new List<TrackEntry>();

		public AnimationState (AnimationStateData data) { Data = data; }

		public TrackEntry GetCurrent (int trackIndex)
		{
			return trackIndex < tracks.Count ? tracks[trackIndex] : null;
		}

		public TrackEntry SetAnimation (int trackIndex, string animationName, bool loop)
		{
			return SetAnimation(trackIndex, Data.SkeletonData.FindAnimation(animationName), loop);
		}

		public TrackEntry SetAnimation (int trackIndex, Animation animation, bool loop)
		{
			var entry = new TrackEntry(animation, loop);
			SetCurrent(trackIndex, entry);
			return entry;
		}

		public TrackEntry AddAnimation (int trackIndex, string animationName, bool loop, float delay)
		{
			var entry = new TrackEntry(Data.SkeletonData.FindAnimation(animationName), loop);
			TrackEntry last = GetCurrent(trackIndex);
			if (last == null) {
				SetCurrent(trackIndex, entry);
				return entry;
			}
			while (last.next != null) last = last.next;
			last.next = entry;
			// A delay of 0 or less counts from the end of the entry before it.
			entry.Delay = delay <= 0 ? delay + last.EndTime : delay;
			return entry;
		}

		public void Update (float delta)
		{
			for (int i = 0; i < tracks.Count; i++) {
				TrackEntry current = tracks[i];
				if (current == null) continue;
				float endTime = current.EndTime;
				current.Time += delta * current.TimeScale;
				TrackEntry next = current.next;
				if (next != null) {
					if (current.Time >= next.Delay) {
						next.Time = current.Time - next.Delay;
						SetCurrent(i, next);
					}
				} else if (!current.Loop && current.Time >= endTime) {
					tracks[i] = null;
					current.OnEnd(this, i);
					if (End != null) End(this, i);
				}
			}
		}

		void SetCurrent (int trackIndex, TrackEntry entry)
		{
			while (tracks.Count <= trackIndex) tracks.Add(null);
			TrackEntry old = tracks[trackIndex];
			tracks[trackIndex] = entry;
			if (old != null) old.OnEnd(this, trackIndex);
			if (old != null && End != null) End(this, trackIndex);
		}
	}
}
