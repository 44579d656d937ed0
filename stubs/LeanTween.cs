// Stand-in for the LeanTween tweening library: alpha, scaleX, scaleY and move tweens that advance
// linearly each frame and call their completion once at the end.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { linear }

public class LTDescr {
	internal GameObject target;
	internal float time, passed;
	internal Action<float> apply;
	private Action complete;

	public LTDescr setEase(LeanTweenType ease) {
		return this;
	}

	public LTDescr setOnComplete(Action onComplete) {
		complete = onComplete;
		return this;
	}

	/// <summary>
	/// Returns true once the tween has ended.
	/// </summary>
	internal bool step(float dt) {
		passed = Math.Min(time, passed + dt);
		apply(time > 0 ? passed / time : 1);
		if (passed < time) {
			return false;
		}
		if (complete != null) {
			complete();
		}
		return true;
	}
}

/// <summary>
/// Its one object, made on first use and kept across scenes, advances every tween each frame.
/// </summary>
public class LeanTween : MonoBehaviour {
	private static readonly List<LTDescr> tweens = new List<LTDescr>();
	private static LeanTween runner;

	public static LTDescr alpha(GameObject gameObject, float to, float time) {
		SpriteRenderer sr = gameObject.GetComponent<SpriteRenderer>();
		float from = sr.color.a;
		return add(gameObject, time, t => sr.color.a = from + (to - from) * t);
	}

	public static LTDescr scaleX(GameObject gameObject, float to, float time) {
		float from = gameObject.transform.localScale.x;
		return add(gameObject, time, t => gameObject.transform.localScale.x = from + (to - from) * t);
	}

	public static LTDescr scaleY(GameObject gameObject, float to, float time) {
		float from = gameObject.transform.localScale.y;
		return add(gameObject, time, t => gameObject.transform.localScale.y = from + (to - from) * t);
	}

	public static LTDescr move(GameObject gameObject, Vector3 to, float time) {
		Vector3 from = gameObject.transform.position;
		return add(gameObject, time, t => gameObject.transform.position = from + (to - from) * t);
	}

	private static LTDescr add(GameObject target, float time, Action<float> apply) {
		if (!runner) {
			GameObject go = new GameObject("LeanTween");
			DontDestroyOnLoad(go);
			runner = go.AddComponent<LeanTween>();
		}
		LTDescr tween = new LTDescr { target = target, time = time, apply = apply };
		tweens.Add(tween);
		return tween;
	}

	void Update() {
		foreach (LTDescr tween in tweens.ToArray()) {
			if (!tween.target || tween.step(Time.deltaTime)) {
				tweens.Remove(tween);
			}
		}
	}
}
