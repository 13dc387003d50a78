// Stand-in for the Unity engine's animation and particle parts: they keep the states and values the game sets and play nothing.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animation : Behaviour, IEnumerable
	{
		internal List<AnimationState> states = new List<AnimationState>();

		public IEnumerator GetEnumerator() { return states.GetEnumerator(); }
	}

	public class AnimationState
	{
		public bool enabled;
		public float weight;
		public float time;
		public float speed = 1f;
		public float length;
	}

	public class Animator : Behaviour
	{
		[NonSerialized] Dictionary<string, object> parameters;
		float normalizedTime;

		Dictionary<string, object> Parameters { get { return parameters ?? (parameters = new Dictionary<string, object>()); } }

		public void SetTrigger(string name) { Parameters[name] = true; }

		public void SetBool(string name, bool value) { Parameters[name] = value; }

		/// <summary>
		/// The state name is ignored and only the normalized time goes back to zero, unlike Unity,
		/// which switches the Animator to the named state.
		/// </summary>
		public void Play(string stateName)
		{
			normalizedTime = 0f;
		}

		public void Play(int stateNameHash, int layer, float normalizedTime)
		{
			this.normalizedTime = normalizedTime;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo { normalizedTime = normalizedTime };
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }

		public void Stop() { isPlaying = false; }
	}
}
