// Replacement for the HOTween tween library (Holoville.HOTween), written from the game's calls: it tweens the named properties for real, frame by frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Holoville.HOTween.Core;
using UnityEngine;

namespace Holoville.HOTween.Core
{
	public static class TweenDelegate
	{
		public delegate void TweenCallback();
	}
}

namespace Holoville.HOTween
{
	public enum EaseType { EaseOutQuad, EaseOutBounce }

	public enum CallbackType { OnComplete }

	public class TweenParms
	{
		internal readonly List<(string name, object value, bool relative)> props = new List<(string, object, bool)>();
		internal EaseType ease = EaseType.EaseOutQuad;

		public TweenParms Prop(string name, object value) => Prop(name, value, false);
		public TweenParms Prop(string name, object value, bool isRelative)
		{
			props.Add((name, value, isRelative));
			return this;
		}
		public TweenParms Ease(EaseType easeType)
		{
			ease = easeType;
			return this;
		}
	}

	public class Tweener
	{
		internal UnityEngine.Object target;
		internal float duration, elapsed;
		internal EaseType ease;
		// Every value goes as a Vector3; a Quaternion property goes by its Euler angles.
		internal List<(PropertyInfo property, Vector3 from, Vector3 to)> props;
		internal TweenDelegate.TweenCallback onComplete;

		public Tweener ApplyCallback(CallbackType callbackType, TweenDelegate.TweenCallback callback)
		{
			onComplete = callback;
			return this;
		}
	}

	public static class HOTween
	{
		static readonly List<Tweener> tweens = new List<Tweener>();
		static TweenRunner runner;

		// Goes from each property's value now to the end value (now + value when relative).
		public static Tweener To(object target, float duration, TweenParms parms)
		{
			if (runner == null)
			{
				tweens.Clear();
				var go = new GameObject("HOTween");
				UnityEngine.Object.DontDestroyOnLoad(go);
				runner = go.AddComponent<TweenRunner>();
			}
			// This stub handles only properties of Unity objects: the cast fails for any other
			// target, and a field name finds no property. HOTween tweens both fields and
			// properties of any object.
			var tweener = new Tweener { target = (UnityEngine.Object)target, duration = duration, ease = parms.ease, props = new List<(PropertyInfo, Vector3, Vector3)>() };
			foreach (var (name, value, relative) in parms.props)
			{
				var property = target.GetType().GetProperty(name);
				var now = property.GetValue(target);
				// Only Vector3 and Quaternion values work in this stub; HOTween also tweens
				// numbers, colours and more, which fail on this cast.
				var from = now is Quaternion q ? q.eulerAngles : (Vector3)now;
				var to = (Vector3)value;
				tweener.props.Add((property, from, relative ? from + to : to));
			}
			tweens.Add(tweener);
			return tweener;
		}

		internal static void Step(float dt)
		{
			foreach (var t in tweens.ToList())
			{
				if (t.target == null)
				{
					tweens.Remove(t);
					continue;
				}
				t.elapsed += dt;
				float k = t.elapsed >= t.duration - 1e-4f ? 1 : t.elapsed / t.duration;
				float e = k >= 1 ? 1 : Ease(t.ease, k);
				foreach (var (property, from, to) in t.props)
				{
					var v = Vector3.Lerp(from, to, e);
					property.SetValue(t.target, property.PropertyType == typeof(Quaternion) ? Quaternion.Euler(v) : v);
				}
				if (k < 1)
					continue;
				tweens.Remove(t);
				try
				{
					t.onComplete?.Invoke();
				}
				catch (Exception ex)
				{
					Engine.Report(ex.ToString());
				}
			}
		}

		static float Ease(EaseType ease, float k)
		{
			if (ease == EaseType.EaseOutQuad)
				return -k * (k - 2);
			if (k < 1 / 2.75f)
				return 7.5625f * k * k;
			if (k < 2 / 2.75f)
				return 7.5625f * (k -= 1.5f / 2.75f) * k + 0.75f;
			if (k < 2.5f / 2.75f)
				return 7.5625f * (k -= 2.25f / 2.75f) * k + 0.9375f;
			return 7.5625f * (k -= 2.625f / 2.75f) * k + 0.984375f;
		}
	}

	// Made on first use, on a hidden object kept across level loads: advances the tweens by Time.deltaTime.
	class TweenRunner : MonoBehaviour
	{
		void Update() => HOTween.Step(Time.deltaTime);
	}
}
