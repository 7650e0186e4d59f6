// Stand-in for the iTween tweening plug-in: FadeTo, ScaleTo, MoveTo, PunchScale and Stop with the
// keys the game passes. Values really move over time, linearly (no easing curves); oncomplete
// is sent by name to its target.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInBack, easeOutBack, easeInOutBack, easeOutBounce, easeInOutBounce, easeInOutElastic }
	public enum LoopType { none, loop, pingPong }

	string method;
	Hashtable args;
	float delay, duration, elapsed;
	bool ignoreTimeScale, begun, backwards;
	LoopType loopType;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	/// <summary>The alpha of the object's renderer colour.</summary>
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, "fade", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
	/// <summary>Swells the scale by x, y, z and back.</summary>
	public static void PunchScale(GameObject target, Hashtable args) { Launch(target, "punch", args); }

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>())
		{
			tween.enabled = false;
			Destroy(tween);
		}
	}

	static void Launch(GameObject target, string method, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.method = method;
		tween.args = args;
		tween.duration = Number(args, "time", 1f);
		tween.delay = Number(args, "delay", 0f);
		tween.ignoreTimeScale = args.Contains("ignoretimescale") && (bool)args["ignoretimescale"];
		tween.loopType = args.Contains("looptype") ? (LoopType)args["looptype"] : LoopType.none;
	}

	static float Number(Hashtable args, string key, float otherwise)
	{
		return args.Contains(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	Vector3 Current()
	{
		if (method == "fade")
			return new Vector3(renderer != null ? renderer.material.color.a : 1f, 0f, 0f);
		return method == "move" ? transform.position : transform.localScale;
	}

	void Apply(Vector3 value)
	{
		if (method == "fade")
		{
			// Only this object's own renderer fades here. iTween's FadeTo also fades the children
			// by default.
			if (renderer != null)
			{
				Color c = renderer.material.color;
				renderer.material.color = new Color(c.r, c.g, c.b, value.x);
			}
		}
		else if (method == "move")
			transform.position = value;
		else
			transform.localScale = value;
	}

	void Update()
	{
		float dt = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		if (delay > 0f)
		{
			delay -= dt;
			return;
		}
		if (!begun)
		{
			begun = true;
			from = Current();
			if (method == "fade")
				to = new Vector3(Number(args, "alpha", 0f), 0f, 0f);
			else if (method == "punch")
				to = new Vector3(Number(args, "x", 0f), Number(args, "y", 0f), Number(args, "z", 0f));
			else
				to = new Vector3(Number(args, "x", from.x), Number(args, "y", from.y), Number(args, "z", from.z));
		}
		elapsed += dt;
		float t = duration <= 0f ? 1f : Mathf.Clamp01(elapsed / duration);
		// iTween's punch shakes back and forth and dies away. Here it is one smooth sine swell
		// that ends at the starting scale.
		if (method == "punch")
			Apply(from + to * Mathf.Sin(Mathf.PI * t));
		else
			Apply(Vector3.Lerp(from, to, backwards ? 1f - t : t));
		if (t < 1f)
			return;
		if (loopType != LoopType.none)
		{
			elapsed = 0f;
			backwards = loopType == LoopType.pingPong && !backwards;
			return;
		}
		enabled = false;
		Destroy(this);
		if (args.Contains("oncomplete"))
			((args["oncompletetarget"] as GameObject) ?? gameObject).SendMessage((string)args["oncomplete"], args["oncompleteparams"]);
	}
}
