// A small working replacement for the iTween tweening library, which no registry serves, written from its
// callers: ColorTo moves the target's renderer colour and ScaleTo its transform.localScale to the given
// value in the given time, linearly; a pingPong loop goes back and forth until stopped. A tween is a
// component on the target, moved each frame by the engine.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum LoopType { pingPong }
	public enum EaseType { linear }

	bool color, pingPong;
	Color fromColor, toColor;
	Vector3 fromScale, toScale;
	float time, elapsed;

	public static void ColorTo(GameObject target, Color color, float time)
	{
		iTween tween = Begin(target, true, time);
		tween.fromColor = target.renderer.material.color;
		tween.toColor = color;
	}

	public static void ScaleTo(GameObject target, Vector3 scale, float time)
	{
		Scale(target, scale, time);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Scale(target, (Vector3)args["scale"], (float)args["time"]).pingPong = Equals(args["looptype"], LoopType.pingPong);
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>())
			Destroy(tween);
	}

	static iTween Scale(GameObject target, Vector3 scale, float time)
	{
		iTween tween = Begin(target, false, time);
		tween.fromScale = target.transform.localScale;
		tween.toScale = scale;
		return tween;
	}

	// A new tween replaces the running one of the same kind.
	static iTween Begin(GameObject target, bool color, float time)
	{
		foreach (iTween old in target.GetComponents<iTween>())
			if (old.color == color)
				Destroy(old);
		iTween tween = target.AddComponent<iTween>();
		tween.color = color;
		tween.time = time;
		return tween;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = pingPong ? 1 - System.Math.Abs(elapsed / time % 2 - 1) : Mathf.Clamp01(elapsed / time);
		if (color)
			renderer.material.color = Color.Lerp(fromColor, toColor, t);
		else
			transform.localScale = Vector3.Lerp(fromScale, toScale, t);
		if (!pingPong && elapsed >= time)
			Destroy(this);
	}
}
