// Stand-in for Unity's animation side (no engine here, nothing moves by itself): the Animator keeps
// its parameters, AnimationCurve evaluates its keys, and a ParticleSystem keeps its play state and
// module settings (the modules are views that write through to their system).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum AvatarIKGoal { LeftFoot, RightFoot, LeftHand, RightHand }

	public class Animator : Behaviour
	{
		Dictionary<string, object> parameters;
		int parametersOwner;

		Dictionary<string, object> Parameters
		{
			get
			{
				if (parametersOwner != GetInstanceID()) { parameters = new Dictionary<string, object>(); parametersOwner = GetInstanceID(); }
				return parameters;
			}
		}

		public void SetBool(string name, bool value) { Parameters[name] = value; }
		public void SetFloat(string name, float value) { Parameters[name] = value; }

		public Vector3 pivotPosition { get { return Vector3.zero; } }
		public Vector3 deltaPosition { get { return Vector3.zero; } }
		public void StopPlayback() { }

		public void SetIKPosition(AvatarIKGoal goal, Vector3 goalPosition) { }
		public void SetIKPositionWeight(AvatarIKGoal goal, float value) { }
		public void SetIKRotation(AvatarIKGoal goal, Quaternion goalRotation) { }
		public void SetIKRotationWeight(AvatarIKGoal goal, float value) { }
	}

	public struct Keyframe
	{
		public float time { get; set; }
		public float value { get; set; }
		public float inTangent { get; set; }
		public float outTangent { get; set; }
	}

	public class AnimationCurve
	{
		Keyframe[] keyList;

		public AnimationCurve() : this(new Keyframe[0]) { }
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
		public Keyframe[] keys
		{
			get { return (Keyframe[])keyList.Clone(); }
			set { keyList = (value ?? new Keyframe[0]).OrderBy(k => k.time).ToArray(); }
		}

		public float Evaluate(float time)
		{
			if (keyList.Length == 0) return 0f;
			if (time <= keyList[0].time) return keyList[0].value;
			var last = keyList[keyList.Length - 1];
			if (time >= last.time) return last.value;
			int i = 1;
			while (keyList[i].time < time) i++;
			Keyframe a = keyList[i - 1], b = keyList[i];
			float dt = b.time - a.time;
			if (dt <= 0f) return b.value;
			if (float.IsInfinity(a.outTangent) || float.IsInfinity(b.inTangent)) return a.value;
			float t = (time - a.time) / dt, t2 = t * t, t3 = t2 * t;
			return (2f * t3 - 3f * t2 + 1f) * a.value + (t3 - 2f * t2 + t) * dt * a.outTangent
				+ (-2f * t3 + 3f * t2) * b.value + (t3 - t2) * dt * b.inTangent;
		}
	}

	public sealed class ParticleSystem : Component
	{
		bool playing;
		Color startColor = Color.white;
		MinMaxCurve rateOverTime = 10f;

		public MainModule main { get { return new MainModule(this); } }
		public EmissionModule emission { get { return new EmissionModule(this); } }

		public void Play() { if (go != null && go.activeInHierarchy) playing = true; }
		public void Stop() { playing = false; }

		internal override void Activate() { base.Activate(); Play(); }
		internal override void Deactivate() { Stop(); }

		public struct MainModule
		{
			readonly ParticleSystem ps;
			internal MainModule(ParticleSystem ps) { this.ps = ps; }
			public MinMaxGradient startColor { get { return ps.startColor; } set { ps.startColor = value.color; } }
		}

		public struct EmissionModule
		{
			readonly ParticleSystem ps;
			internal EmissionModule(ParticleSystem ps) { this.ps = ps; }
			public MinMaxCurve rateOverTime { get { return ps.rateOverTime; } set { ps.rateOverTime = value; } }
		}

		public struct MinMaxCurve
		{
			public float constant { get; set; }
			public MinMaxCurve(float constant) { this.constant = constant; }
			public static implicit operator MinMaxCurve(float constant) { return new MinMaxCurve(constant); }
		}

		public struct MinMaxGradient
		{
			public Color color { get; set; }
			public Color colorMin { get; set; }
			public Color colorMax { get; set; }
			public MinMaxGradient(Color color) : this() { this.color = color; }
			public MinMaxGradient(Color min, Color max) : this() { color = colorMin = min; colorMax = max; }
			public static implicit operator MinMaxGradient(Color color) { return new MinMaxGradient(color); }
		}
	}
}
