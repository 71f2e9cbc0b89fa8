// Stand-in for the iTween tween library: ScaleTo, MoveTo and FadeTo take an object's scale,
// position or opacity (its SpriteRenderer's colour alpha) to the target over the given time,
// frame by frame, and at once for 0. A new tween of one kind replaces the one running on the object.
using UnityEngine;

public class iTween : MonoBehaviour {
	string type;
	Vector3 from, to;
	float time, elapsed;

	public static void ScaleTo(GameObject target, Vector3 scale, float time) {
		Launch(target, "scale", target.transform.localScale, scale, time);
	}

	public static void MoveTo(GameObject target, Vector3 position, float time) {
		Launch(target, "move", target.transform.position, position, time);
	}

	public static void FadeTo(GameObject target, float alpha, float time) {
		SpriteRenderer sprite = target.GetComponent<SpriteRenderer>();
		if (sprite != null) Launch(target, "fade", new Vector3(sprite.color.a, 0f, 0f), new Vector3(alpha, 0f, 0f), time);
	}

	static void Launch(GameObject target, string type, Vector3 from, Vector3 to, float time) {
		foreach (iTween running in target.GetComponents<iTween>())
			if (running.type == type) Destroy(running);
		iTween tween = target.AddComponent<iTween>();
		tween.type = type;
		tween.from = from;
		tween.to = to;
		tween.time = time;
		if (time <= 0f) tween.Update();
	}

	void Update() {
		elapsed += Time.deltaTime;
		float t = elapsed >= time ? 1f : elapsed / time;
		Vector3 value = Vector3.Lerp(from, to, t);
		if (type == "scale") transform.localScale = value;
		if (type == "move") transform.position = value;
		if (type == "fade") GetComponent<SpriteRenderer>().color.a = value.x;
		if (t >= 1f) Destroy(this);
	}
}
