// Stand-in for Unity 4's legacy animation: AnimationClip (length settable, default 1 s), Animation
// (AddClip, Play/CrossFade, Stop, IsPlaying, this[name]) and AnimationState. Nothing moves: a clip
// "plays" from its start time for length / speed seconds of scaled time, or for ever when looping.
// Each start of a clip is logged as "anim OBJ CLIP" to Driver.Events.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	public class AnimationClip : Object
	{
		public float length = 1f;
		public WrapMode wrapMode;
		public float frameRate = 30f;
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
		public float weight = 1f;
		public WrapMode wrapMode;
		public bool enabled { get { return playing; } set { if (value && !playing) owner.Start(this); else if (!value) playing = false; } }
		public float length { get { return clip.length; } }
		public float time
		{
			get { return playing ? (float)(Time.timeD - startTime) * speed : 0f; }
			set { startTime = Time.timeD - (speed == 0 ? 0 : value / speed); }
		}
		public float normalizedTime { get { return length > 0 ? time / length : 0f; } set { time = value * length; } }

		internal bool Looping
		{
			get
			{
				WrapMode w = wrapMode != WrapMode.Default ? wrapMode : clip.wrapMode != WrapMode.Default ? clip.wrapMode : owner.wrapMode;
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

	public sealed class Animation : Behaviour, IEnumerable
	{
		List<AnimationState> states = new List<AnimationState>();
		AnimationState last;
		public AnimationClip clip;
		public WrapMode wrapMode;
		public bool playAutomatically = true;

		// The clip playing now (the last one started), or null.
		public string current { get { return last != null && last.IsPlaying ? last.name : null; } }

		public void AddClip(AnimationClip clip, string newName)
		{
			AnimationState s = State(newName);
			s.clip = clip;
		}
		public void RemoveClip(string clipName) { states.RemoveAll(s => s.name == clipName); }
		public int GetClipCount() { return states.Count; }

		// A name never added still plays, as a 1 s clip.
		AnimationState State(string name)
		{
			foreach (AnimationState s in states) if (s.name == name) return s;
			var made = new AnimationState { owner = this, name = name, clip = new AnimationClip { name = name } };
			states.Add(made);
			return made;
		}

		public AnimationState this[string name] { get { return State(name); } }

		public bool Play() { return Play(PlayMode.StopSameLayer); }
		public bool Play(PlayMode mode) { return clip != null && Play(clip.name, mode); }
		public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }
		public bool Play(string animation, PlayMode mode)
		{
			if (animation == null) return false;
			if (clip != null && animation == clip.name && !states.Exists(s => s.name == animation)) AddClip(clip, animation);
			AnimationState st = State(animation);
			foreach (AnimationState s in states)
				if (s != st && (mode == PlayMode.StopAll || s.layer == st.layer)) s.playing = false;
			if (!st.IsPlaying) Start(st);
			last = st;
			return true;
		}
		public void CrossFade(string animation) { Play(animation, PlayMode.StopSameLayer); }
		public void CrossFade(string animation, float fadeLength) { Play(animation, PlayMode.StopSameLayer); }
		public void CrossFade(string animation, float fadeLength, PlayMode mode) { Play(animation, mode); }

		internal void Start(AnimationState st)
		{
			st.playing = true;
			st.startTime = Time.timeD;
			last = st;
			Driver.Log("anim " + name + " " + st.name);
		}

		public void Stop() { foreach (AnimationState s in states) s.playing = false; }
		public void Stop(string name) { State(name).playing = false; }
		public bool IsPlaying(string name)
		{
			foreach (AnimationState s in states) if (s.name == name) return s.IsPlaying;
			return false;
		}
		public bool isPlaying { get { return states.Exists(s => s.IsPlaying); } }

		// Unity starts the default clip when the object wakes.
		internal override void EngineAwake() { if (playAutomatically && clip != null) Play(); }

		public IEnumerator GetEnumerator() { return new List<AnimationState>(states).GetEnumerator(); }

		internal override void AfterClone(Func<object, object> remap)
		{
			var copies = new List<AnimationState>();
			foreach (AnimationState s in states)
			{
				copies.Add(new AnimationState
				{
					owner = this, name = s.name, clip = s.clip, speed = s.speed, layer = s.layer,
					weight = s.weight, wrapMode = s.wrapMode, playing = s.playing, startTime = s.startTime
				});
				if (ReferenceEquals(s, last)) last = copies[copies.Count - 1];
			}
			states = copies;
		}
	}
}
