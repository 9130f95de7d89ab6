// Stand-in for Unity 4's legacy animation: AnimationClip (length settable, default 1 s), Animation
// (AddClip, Play, IsPlaying, this[name]) and AnimationState. Nothing moves: a clip
// "plays" from its start time for length / speed seconds of scaled time, or for ever when looping.
// Each start of a clip is logged as "anim OBJ CLIP" to Driver.Events.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	public class AnimationClip : Object
	{
		public float length = 1f;
	}

	public class AnimationState
	{
		internal Animation owner;
		internal double startTime;
		internal bool playing;
		public AnimationClip clip;
		public string name;
		public float speed = 1f;
		public int layer;

		internal bool Looping
		{
			get
			{
				WrapMode w = owner.wrapMode;
				return w == WrapMode.Loop || w == WrapMode.PingPong || w == WrapMode.ClampForever;
			}
		}
		internal bool IsPlaying
		{
			get
			{
				if (!playing) return false;
				if (Looping || speed == 0) return true;
				return Time.timeD - startTime < clip.length / Math.Abs(speed) - 1e-6;
			}
		}
	}

	public sealed class Animation : Behaviour
	{
		List<AnimationState> states = new List<AnimationState>();
		AnimationState last;
		public WrapMode wrapMode;

		// The clip playing now (the last one started), or null.
		public string current { get { return last != null && last.IsPlaying ? last.name : null; } }

		public void AddClip(AnimationClip clip, string newName)
		{
			AnimationState s = State(newName);
			s.clip = clip;
		}

		// A name never added still plays, as a 1 s clip.
		AnimationState State(string name)
		{
			foreach (AnimationState s in states) if (s.name == name) return s;
			var made = new AnimationState { owner = this, name = name, clip = new AnimationClip { name = name } };
			states.Add(made);
			return made;
		}

		public AnimationState this[string name] { get { return State(name); } }

		public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }
		public bool Play(string animation, PlayMode mode)
		{
			if (animation == null) return false;
			AnimationState st = State(animation);
			foreach (AnimationState s in states)
				if (s != st && (mode == PlayMode.StopAll || s.layer == st.layer)) s.playing = false;
			if (!st.IsPlaying) Start(st);
			last = st;
			return true;
		}

		internal void Start(AnimationState st)
		{
			st.playing = true;
			st.startTime = Time.timeD;
			last = st;
			Driver.Log("anim " + name + " " + st.name);
		}

		public bool IsPlaying(string name)
		{
			foreach (AnimationState s in states) if (s.name == name) return s.IsPlaying;
			return false;
		}


		internal override void AfterClone(Func<object, object> remap)
		{
			var copies = new List<AnimationState>();
			foreach (AnimationState s in states)
			{
				copies.Add(new AnimationState
				{
					owner = this, name = s.name, clip = s.clip, speed = s.speed, layer = s.layer,
					playing = s.playing, startTime = s.startTime
				});
				if (ReferenceEquals(s, last)) last = copies[copies.Count - 1];
			}
			states = copies;
		}
	}
}
