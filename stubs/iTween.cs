// Replacement for iTween, the tweening package: outside code that can't be had here.
// MoveTo, ScaleTo and FadeTo take the position, the local scale or a GUITexture's alpha to the
// values given in the hash over "time" seconds, after "delay"; an axis left out keeps its value.
// Every ease is taken as linear.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		spring,
		easeInOutElastic
	}

	string kind;
	Hashtable args;
	float elapsed;
	bool begun;
	Vector3 from;
	float fromAlpha;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Begin(target, "move", args);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Begin(target, "scale", args);
	}

	public static void FadeTo(GameObject target, Hashtable args)
	{
		Begin(target, "fade", args);
	}

	static void Begin(GameObject target, string kind, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float delay = Get("delay", 0), time = Get("time", 1);
		if (elapsed < delay)
			return;
		GUITexture texture = GetComponent<GUITexture>();
		if (!begun)
		{
			begun = true;
			from = kind == "move" ? transform.position : transform.localScale;
			fromAlpha = texture ? texture.color.a : 0;
		}
		float done = time <= 0 ? 1 : Math.Min(1, (elapsed - delay) / time);
		if (kind == "fade")
		{
			if (texture)
			{
				Color color = texture.color;
				color.a = fromAlpha + (Get("alpha", fromAlpha) - fromAlpha) * done;
				texture.color = color;
			}
		}
		else
		{
			Vector3 to = new Vector3(Get("x", from.x), Get("y", from.y), Get("z", from.z));
			Vector3 now = from + (to - from) * done;
			if (kind == "move")
				transform.position = now;
			else
				transform.localScale = now;
		}
		if (done >= 1)
			Destroy(this);
	}

	float Get(string key, float fallback)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
	}
}
