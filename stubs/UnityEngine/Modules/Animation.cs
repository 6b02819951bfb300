// Stand-in for Unity's Animator and animation types (Unity is not on this machine): plain state, states are the controller's clips.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationClip : Object
	{
		public float length;
	}

	// Legacy animation component: its default clip.
	public class Animation : Behaviour
	{
		public AnimationClip clip;
	}

	public class RuntimeAnimatorController : Object
	{
		public AnimationClip[] animationClips = new AnimationClip[0];
	}

	public struct AnimatorClipInfo
	{
		public AnimationClip clip;
		public float weight;
	}

	public struct AnimatorStateInfo
	{
		internal int _hash;
		public float length;
		/// <summary>
		/// Only the hash of the exact string that was played matches, where Unity also accepts the
		/// state's full "Layer.State" path.
		/// </summary>
		public bool IsName(string name) => Animator.StringToHash(name) == _hash;
	}

	public class Animator : Behaviour
	{
		int _state;
		public float speed = 1f, playbackTime;
		public RuntimeAnimatorController runtimeAnimatorController;
		public int layerCount => runtimeAnimatorController != null ? 1 : 0;

		// Unity hashes names with CRC-32.
		public static int StringToHash(string name)
		{
			uint crc = 0xFFFFFFFF;
			foreach (byte b in System.Text.Encoding.UTF8.GetBytes(name ?? ""))
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
			}
			return (int)~crc;
		}

		AnimationClip Clip(int hash)
		{
			if (runtimeAnimatorController != null)
				foreach (AnimationClip c in runtimeAnimatorController.animationClips) if (c != null && StringToHash(c.name) == hash) return c;
			return null;
		}
		public bool HasState(int layer, int stateID) => layer == 0 && Clip(stateID) != null;
		public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) => Play(StringToHash(stateName), layer, normalizedTime);
		/// <summary>
		/// The layer and normalized time are ignored, and any hash is taken even when no clip
		/// matches it, where Unity warns that the state could not be found and keeps the current
		/// one.
		/// </summary>
		public void Play(int stateNameHash, int layer = -1, float normalizedTime = float.NegativeInfinity)
			=> _state = stateNameHash;
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			AnimationClip c = Clip(_state);
			return new AnimatorStateInfo { _hash = _state, length = c != null ? c.length : 0 };
		}
		public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
		{
			AnimationClip c = Clip(_state);
			return c != null ? new[] { new AnimatorClipInfo { clip = c, weight = 1 } } : new AnimatorClipInfo[0];
		}
		public float GetLayerWeight(int layerIndex) => layerIndex == 0 ? 1f : 0f;
		public void Rebind() { _state = 0; }
	}

	public struct Keyframe
	{
		public float time, value, inTangent, outTangent;
	}

	public class AnimationCurve
	{
		public Keyframe[] keys;
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys ?? new Keyframe[0]; }
		// Cubic Hermite between the keys around t, clamped at the ends.
		public float Evaluate(float t)
		{
			if (keys.Length == 0) return 0;
			if (t <= keys[0].time) return keys[0].value;
			for (int i = 1; i < keys.Length; i++)
			{
				Keyframe a = keys[i - 1], b = keys[i];
				if (t > b.time) continue;
				float dt = b.time - a.time, s = dt > 0 ? (t - a.time) / dt : 1, s2 = s * s, s3 = s2 * s;
				return (2 * s3 - 3 * s2 + 1) * a.value + (s3 - 2 * s2 + s) * dt * a.outTangent + (-2 * s3 + 3 * s2) * b.value + (s3 - s2) * dt * b.inTangent;
			}
			return keys[keys.Length - 1].value;
		}
	}
}
