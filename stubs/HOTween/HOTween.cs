// Stand-in for HOTween 1: tweens of a Vector3 property ("position") to a value or along a path, sequences
// played in turn with their timeScale, OnComplete, global Pause/Play. Ticked by the engine loop.
using System.Collections.Generic;
using System.Reflection;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins.Core;
using UnityEngine;

namespace Holoville.HOTween.Core
{
	public class TweenDelegate
	{
		public delegate void TweenCallbackWParms(TweenEvent p_callbackData);
	}
}

namespace Holoville.HOTween.Plugins.Core
{
	public abstract class ABSTweenPlugin
	{
		internal abstract Vector3 Evaluate(Vector3 start, float t);
	}
}

namespace Holoville.HOTween.Plugins
{
	// Linear along the points; a relative path is moved so that it starts where the target is.
	public class PlugVector3Path : ABSTweenPlugin
	{
		readonly Vector3[] path;
		readonly bool relative;
		List<Vector3> pts;   // the points from the tween's start, made once (a plugin serves one tween)
		List<float> lengths; // lengths[i - 1]: from pts[i - 1] to pts[i]
		float total;
		/// <summary>
		/// The ease type is ignored and the points are joined by straight lines at constant speed,
		/// whereas HOTween's own PlugVector3Path applies the ease and by default draws a curved
		/// path through the points.
		/// </summary>
		public PlugVector3Path(Vector3[] p_path, EaseType p_easeType, bool p_isRelative) { path = p_path; relative = p_isRelative; }

		internal override Vector3 Evaluate(Vector3 start, float t)
		{
			if (pts == null)
			{
				pts = new List<Vector3>();
				lengths = new List<float>();
				if (!relative) pts.Add(start);
				foreach (Vector3 p in path) pts.Add(relative ? p - path[0] + start : p);
				for (int i = 1; i < pts.Count; i++) { lengths.Add(Vector3.Distance(pts[i - 1], pts[i])); total += lengths[i - 1]; }
			}
			float left = t * total;
			for (int i = 1; i < pts.Count; i++)
			{
				float d = lengths[i - 1];
				if (left <= d && d > 0) return Vector3.Lerp(pts[i - 1], pts[i], left / d);
				left -= d;
			}
			return pts[pts.Count - 1];
		}
	}
}

namespace Holoville.HOTween
{
	/// <summary>
	/// Only Linear exists in this stub, while HOTween's EaseType offers many easings.
	/// </summary>
	public enum EaseType { Linear }

	public interface IHOTweenComponent { }

	public class TweenEvent
	{
		public IHOTweenComponent tween { get; internal set; }
		public object[] parms { get; internal set; }
	}

	public abstract class ABSTweenComponent : IHOTweenComponent
	{
		public float timeScale { get; set; } = 1;
		internal bool paused;
		public void Play() { paused = false; }
		public void Pause() { paused = true; }
		internal abstract float duration { get; }
		// Moves on by dt; returns the time left over once complete, or a negative number.
		internal abstract float Advance(float dt);
	}

	public class TweenParms
	{
		internal string prop;
		internal object end;
		internal TweenDelegate.TweenCallbackWParms onComplete;
		internal object[] onCompleteParms;
		public TweenParms Prop(string p_propName, object p_endVal) { prop = p_propName; end = p_endVal; return this; }
		public TweenParms Prop(string p_propName, ABSTweenPlugin p_plugin) { prop = p_propName; end = p_plugin; return this; }
		public TweenParms OnComplete(TweenDelegate.TweenCallbackWParms p_function, params object[] p_funcParms) { onComplete = p_function; onCompleteParms = p_funcParms; return this; }
	}

	public class Tweener : ABSTweenComponent
	{
		readonly object target;
		readonly PropertyInfo property;
		readonly TweenParms parms;
		readonly float length;
		float elapsed;
		bool begun;
		Vector3 start;

		internal Tweener(object target, float duration, TweenParms parms)
		{
			this.target = target;
			this.parms = parms;
			length = duration;
			property = target.GetType().GetProperty(parms.prop);
		}
		internal override float duration { get { return length; } }
		internal bool TargetGone { get { return target is Object o && o == null; } }

		internal override float Advance(float dt)
		{
			if (TargetGone) return 0;
			if (!begun) { begun = true; start = (Vector3)property.GetValue(target); }
			elapsed += dt;
			float t = length <= 0 ? 1 : Mathf.Clamp01(elapsed / length);
			// This stub can only tween Vector3 properties, while HOTween also tweens floats,
			// colours and other types.
			property.SetValue(target, parms.end is ABSTweenPlugin plug ? plug.Evaluate(start, t) : Vector3.Lerp(start, (Vector3)parms.end, t));
			if (elapsed < length) return -1;
			if (parms.onComplete != null) parms.onComplete(new TweenEvent { tween = this, parms = parms.onCompleteParms });
			return elapsed - length;
		}
	}

	public class Sequence : ABSTweenComponent
	{
		readonly List<ABSTweenComponent> items = new List<ABSTweenComponent>();
		int current;
		public Sequence() { paused = true; HOTween.Add(this); }
		internal override float duration { get { float d = 0; foreach (var i in items) d += i.duration; return d; } }

		public float Append(IHOTweenComponent p_twMember)
		{
			var tw = (ABSTweenComponent)p_twMember;
			HOTween.tweens.Remove(tw);
			items.Add(tw);
			return duration;
		}

		internal override float Advance(float dt)
		{
			float left = dt * timeScale;
			while (current < items.Count)
			{
				left = items[current].Advance(left);
				if (left < 0) return -1;
				current++;
			}
			return left;
		}
	}

	public static class HOTween
	{
		internal static readonly List<ABSTweenComponent> tweens = new List<ABSTweenComponent>();
		static GameObject ticker;

		public static void Init() { Add(null); }

		public static Tweener To(object p_target, float p_duration, TweenParms p_parms)
		{
			var tw = new Tweener(p_target, p_duration, p_parms);
			Add(tw);
			return tw;
		}

		public static int Pause() { foreach (var t in tweens) t.paused = true; return tweens.Count; }
		public static int Play() { foreach (var t in tweens) t.paused = false; return tweens.Count; }

		internal static void Add(ABSTweenComponent tw)
		{
			if (ticker == null)
			{
				ticker = new GameObject("HOTween");
				Object.DontDestroyOnLoad(ticker);
				ticker.AddComponent<HOTweenTicker>();
			}
			if (tw != null) tweens.Add(tw);
		}

		internal static void Tick(float dt)
		{
			foreach (var t in tweens.ToArray())
				if (!t.paused && t.Advance(dt) >= 0) tweens.Remove(t);
		}
	}

	class HOTweenTicker : MonoBehaviour
	{
		void Update() { HOTween.Tick(Time.deltaTime); }
	}
}
