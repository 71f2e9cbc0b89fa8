using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in's scene is shared: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds in the stand-in scene only the objects that a job looks up.
static class Scene {
	static readonly Vector3 away = new Vector3(-50f, -50f, 0f);

	// An empty scene with the object tagged "Body" and the named sound clips.
	public static Spa_Control Begin(params string[] clips) {
		Engine.Reset();
		foreach (string clip in clips) new GameObject(clip).AddComponent<AudioSource>();
		GameObject body = new GameObject("Body");
		body.tag = "Body";
		return body.AddComponent<Spa_Control>();
	}

	// The object at a path such as "Tong2/button/btn_exit", made where it is missing.
	public static GameObject Obj(string path, bool? collider = null) {
		string[] names = path.Split('/');
		GameObject obj = GameObject.Find(names[0]) ?? new GameObject(names[0]);
		foreach (string name in names.Skip(1)) {
			Transform child = obj.transform.FindChild(name);
			if (child == null) {
				child = new GameObject(name).transform;
				child.parent = obj.transform;
			}
			obj = child.gameObject;
		}
		if (collider != null) obj.AddComponent<Collider2D>().enabled = collider.Value;
		return obj;
	}

	// A touchable spot with a sprite, tagged and named tag + x, at its own place.
	public static GameObject Spot(string tag, float x) {
		GameObject spot = new GameObject(tag + x);
		spot.tag = tag;
		spot.transform.position = new Vector3(x, 5f, 0f);
		spot.AddComponent<SpriteRenderer>();
		spot.AddComponent<Collider2D>();
		return spot;
	}

	// The tool's script under its parent mouseN, which holds the Animator.
	public static T Tool<T>(string mouse) where T : MonoBehaviour, new() {
		GameObject parent = new GameObject(mouse);
		parent.AddComponent<Animator>();
		GameObject tool = new GameObject("tool");
		tool.transform.parent = parent.transform;
		tool.transform.position = away;
		tool.AddComponent<Collider2D>();
		return tool.AddComponent<T>();
	}

	// The tool set to the spots tagged tag and to hand on to mouse{next}, after its Start.
	public static T Step<T>(string mouse, string tag, int next) where T : MonoBehaviour, new() {
		T tool = Tool<T>(mouse);
		typeof(T).GetField("collisionName").SetValue(tool, tag);
		typeof(T).GetField("intMouse").SetValue(tool, next);
		Engine.Frame();
		return tool;
	}

	// Drags the tool onto the target for one frame, then off it for one.
	public static void Touch(Component tool, GameObject target) {
		tool.transform.position = target.transform.position;
		Engine.Frame();
		tool.transform.position = away;
		Engine.Frame();
	}

	// The step's values reach Spa_Control only after seconds more: intMouse stays 0 till then.
	public static void HandsOnAt(Spa_Control control, float seconds, int next) {
		Engine.Run(seconds - 0.1f);
		Assert.Equal(0, control.intMouse);
		Engine.Run(0.2f);
		Assert.Equal(next, control.intMouse);
		NextStepKeeps(control);
	}

	// Once the next step has begun, this step writes nothing more to Spa_Control.
	public static void NextStepKeeps(Spa_Control control) {
		control.intMouse = 99;
		Engine.Run(0.5f);
		Assert.Equal(99, control.intMouse);
	}

	public static float Opacity(GameObject obj) { return obj.GetComponent<SpriteRenderer>().color.a; }
	public static int Played(string clip) { return GameObject.Find(clip).audio.timesPlayed; }
	public static string Animation(Component tool) { return tool.transform.parent.GetComponent<Animator>().state; }
}
