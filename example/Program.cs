// The start: does the engine's part with the stand-in in stubs/. It builds the scene that the
// scripts look up (plain objects, no art), adds the real scripts with their inspector values and
// plays the treatment as a player would, advancing the simulated clock and printing what happens.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

static class Program {
	static readonly Vector3 rest = new Vector3(-10f, -10f, 0f);
	static readonly List<GameObject> roots = new List<GameObject>();
	static readonly Dictionary<int, GameObject> tools = new Dictionary<int, GameObject>();
	static readonly Dictionary<int, GameObject[]> plan = new Dictionary<int, GameObject[]>();
	static readonly List<GameObject> fingers = new List<GameObject>();
	static Spa_Control control;
	static int spots;

	static void Main() {
		Build();
		Engine.Frame();
		var played = new HashSet<int>();
		for (int n = 1; Application.loadedLevelName == null; ) {
			if (n != 0 && !played.Add(n)) throw new InvalidOperationException("mouse" + n + " asked for again");
			n = n == 0 ? PickFinger() : Play(n);
		}
		Console.WriteLine("Level asked for: " + Application.loadedLevelName);
	}

	static void Build() {
		GameObject body = Make("Body", null);
		body.tag = "Body";
		control = body.AddComponent<Spa_Control>();
		GameObject tong = Make("Tong", null);
		GameObject banTay = Make("BanTay", tong);
		GameObject bantaysap = Make("bantaysap", Make("taysap", banTay));
		bantaysap.AddComponent<Animator>().enabled = false;
		Spot("rachda_1", "Untagged", bantaysap, false);
		int[] fingerNext = { 20, 27, 34 };
		foreach (string name in new[] { "collider_ngontro", "collider_ngongiua", "collider_ngonut" }) {
			GameObject finger = Spot(name, "Untagged", bantaysap, true);
			finger.collider2D.enabled = false;
			Inspect(finger.AddComponent<click_ngontay>(), "intMouse", fingerNext[fingers.Count], "intMuiten", 0, "intImage", fingers.Count + 1);
			fingers.Add(finger);
		}
		GameObject bantay = Make("bantay", banTay);
		foreach (string name in new[] { "rachda_0", "rachda_1", "ngontaytham_1", "ngontaytham_2" }) Spot(name, "Untagged", bantay, false);

		GameObject tong2 = Make("Tong2", null);
		GameObject button = Make("button", tong2);
		Spot("btn_exit", "Untagged", button, true).collider2D.enabled = false;
		Spot("btn_exit1", "Untagged", button, true).collider2D.enabled = false;
		GameObject ngontro = Make("ngontro", tong2);
		Spot("vetthuong_5", "Untagged", ngontro, false);
		GameObject ngongiua = Make("ngongiua", tong2);
		Spot("vetthuong_ngongiua_2", "Untagged", ngongiua, false);
		Spot("vt_5", "Untagged", ngongiua, false);
		GameObject ngonut = Make("ngonut", tong2);
		Spot("vt_8", "Untagged", ngonut, false);
		GameObject animTong = Make("anim_tong", null);
		Make("anim_mat", animTong);
		Make("anim_matnham", animTong).SetActive(false);
		foreach (string clip in new[] { "nhac_kinhlup", "nhac_truocbangbo", "nhac_khanlau", "nhac_chuomda", "nhac_xoathuoc", "nhac_keocat",
				"nhac_nhogai", "nhac_saunhogai", "nhac_racbot", "nhac_xilanh", "nhac_danbang", "nhac_binhxit" })
			Make(clip, null).AddComponent<AudioSource>();
		GameObject dam = Spot("dam", "dam", null, false);
		dam.transform.position = new Vector3(-20f, -20f, 0f);

		// The whole hand.
		Tool<xquang>(1, 2, Spots("xquang", bantay, 3), "collisionName", "xquang");
		Tool<khanlau_vacham>(2, 3, Spots("khanlau", bantay, 2), "collisionName", "khanlau");
		Tool<thuoc_vacham>(3, 7, Spots("thuoc", bantay, 2), "collisionName", "thuoc", "intMask", 1);
		Tool<banggian_vacham>(7, 8, Spots("bang7", bantay, 2), "collisionName", "bang7");
		Tool<da_vacham>(8, 10, Spots("da", bantay, 2), "collisionName", "da");
		Tool<kimtiem_vacham>(10, 16, Spots("kimtiem", bantay, 2), "collisionName", "kimtiem", "dam", dam);
		Tool<banggian_vacham>(16, 12, Spots("bang16", bantaysap, 2), "collisionName", "bang16");
		Spots("giay1", bantaysap, 2, false);
		Spots("giay2", bantaysap, 2, false);
		Tool<cuongiay_vacham>(12, 17, Spots("ngontro", bantaysap, 1).Concat(Spots("ngonaput", bantaysap, 1)).ToArray(),
			"collisionName1", "giay1", "collisionName2", "giay2");
		Tool<xquang1_vacham>(17, 0, Spots("xquang1", bantaysap, 2), "collisionName", "xquang1");
		// The index finger, shown by a click on collider_ngontro.
		Tool<keo_vacham>(20, 21, Spots("keo", ngontro, 2), "collisionName", "keo", "dam", dam);
		Tool<nhip_vacham>(21, 22, Spots("nhip", ngontro, 2), "collisionName", "nhip", "dam", dam);
		Tool<tiem_vacham>(22, 25, Spots("tiem", ngontro, 2), "collisionName", "tiem", "dam", dam);
		Tool<banggian_vacham>(25, 26, Spots("bang25", ngontro, 2), "collisionName", "bang25");
		GameObject maskNgontro = Spot("mask_ngontro", "Untagged", ngontro, true);
		Tool<xitkhuan_vacham>(26, 0, Enumerable.Repeat(maskNgontro, 3).ToArray(),
			"maskObj", maskNgontro, "countCollision", 3, "fromToFade", new Vector2(1f, 0.1f), "intMask", 3);
		ngontro.SetActive(false);
		// The middle finger, then the little finger.
		GameObject maskNgongiua = Spot("mask_ngongiua", "Untagged", ngongiua, true);
		Tool<cat_vetthuong>(27, 28, Enumerable.Repeat(maskNgongiua, 4).ToArray(),
			"maskObj", maskNgongiua, "countCollision", 4, "fromToFade", new Vector2(1f, 0.2f), "intMask", 2);
		Tool<kem_vacham>(28, 31, Spots("kem", ngongiua, 2), "collisionName", "kem");
		Tool<banggian_vacham>(31, 0, Spots("bang31", ngongiua, 2), "collisionName", "bang31");
		Tool<banggian_vacham>(34, 0, Spots("bang34", ngonut, 2), "collisionName", "bang34");
	}

	static GameObject Make(string name, GameObject parent) {
		GameObject obj = new GameObject(name);
		if (parent == null) roots.Add(obj);
		else obj.transform.parent = parent.transform;
		return obj;
	}

	// A plain sprite at a place of its own, with a collider where it is touched or clicked.
	static GameObject Spot(string name, string tag, GameObject parent, bool collider) {
		GameObject spot = Make(name, parent);
		spot.tag = tag;
		spot.transform.position = new Vector3(2f * spots++, 10f, 0f);
		spot.AddComponent<SpriteRenderer>();
		if (collider) spot.AddComponent<Collider2D>();
		return spot;
	}

	static GameObject[] Spots(string tag, GameObject parent, int count, bool collider = true) {
		return Enumerable.Range(0, count).Select(i => Spot(tag + "_" + i, tag, parent, collider)).ToArray();
	}

	// The tool's parent mouseN with its Animator, off until the player picks it up, and under it the
	// tool with its script and collider; the next step is mouse{next}, 0 for a finger to pick.
	static void Tool<T>(int n, int next, GameObject[] targets, params object[] fields) where T : MonoBehaviour, new() {
		GameObject mouse = Make("mouse" + n, null);
		mouse.AddComponent<Animator>();
		GameObject tool = Make(typeof(T).Name, mouse);
		tool.transform.position = rest;
		tool.AddComponent<Collider2D>();
		Inspect(tool.AddComponent<T>(), fields.Concat(new object[] { "intMouse", next, "intMuiten", next, "intImage", n }).ToArray());
		mouse.SetActive(false);
		tools[n] = tool;
		plan[n] = targets;
	}

	// Sets a script's public fields by name, as the inspector does.
	static void Inspect(MonoBehaviour script, params object[] fields) {
		for (int i = 0; i < fields.Length; i += 2) script.GetType().GetField((string)fields[i]).SetValue(script, fields[i + 1]);
	}

	static int Play(int n) {
		GameObject tool = tools[n], mouse = tool.transform.parent.gameObject;
		Console.WriteLine(Time.time.ToString("0.00") + " s  " + mouse.name + ": " + tool.name);
		Dictionary<string, string> before = Snapshot();
		mouse.SetActive(true);
		Engine.Frame();
		Animator animator = mouse.GetComponent<Animator>();
		var animations = new List<string>();
		foreach (GameObject target in plan[n]) {
			tool.transform.position = target.transform.position;
			do {
				Engine.Frame();
				if (animator.state != null && animations.LastOrDefault() != animator.state) animations.Add(animator.state);
			} while (Engine.pendingInvokes > 0);
			tool.transform.position = rest;
			Engine.Frame();
		}
		Engine.Run(2f);
		mouse.SetActive(false);
		if (animations.Count > 0) Console.WriteLine("  animations: " + string.Join(", ", animations));
		Report(before);
		return control.intMouse;
	}

	static int PickFinger() {
		GameObject finger = fingers.First(f => f.collider2D.enabled);
		fingers.Remove(finger);
		Console.WriteLine(Time.time.ToString("0.00") + " s  click " + finger.name);
		Dictionary<string, string> before = Snapshot();
		Engine.Click(finger);
		Engine.Frame();
		Report(before);
		return control.intMouse;
	}

	static Dictionary<string, string> Snapshot() {
		var state = new Dictionary<string, string>();
		foreach (GameObject root in roots) Describe(root.transform, "", state);
		state["dam"] = "copies " + (GameObject.FindGameObjectsWithTag("dam").Length - 1);
		return state;
	}

	static void Describe(Transform t, string path, Dictionary<string, string> state) {
		GameObject obj = t.gameObject;
		path += obj.name;
		if (path.StartsWith("mouse")) return;
		SpriteRenderer sprite = obj.GetComponent<SpriteRenderer>();
		Animator animator = obj.GetComponent<Animator>();
		var parts = new List<string> { obj.activeSelf ? "shown" : "hidden", "scale " + t.localScale.x };
		if (sprite == null) parts.Add("at " + t.position.x + "," + t.position.y);
		if (obj.collider2D != null) parts.Add("collider " + (obj.collider2D.enabled ? "on" : "off"));
		if (sprite != null) parts.Add("opacity " + sprite.color.a.ToString("0.##"));
		if (animator != null) parts.Add("animator " + (animator.enabled ? "on" : "off"));
		if (obj.audio != null) parts.Add("played " + obj.audio.timesPlayed + "x");
		state[path] = string.Join(", ", parts);
		foreach (Transform child in t) Describe(child, path + "/", state);
	}

	// Prints what changed since the snapshot, and Spa_Control's values.
	static void Report(Dictionary<string, string> before) {
		Dictionary<string, string> after = Snapshot();
		foreach (string path in before.Keys.Union(after.Keys)) {
			if (!after.ContainsKey(path)) { Console.WriteLine("  " + path + ": destroyed"); continue; }
			if (!before.ContainsKey(path)) { Console.WriteLine("  " + path + ": new, " + after[path]); continue; }
			string[] from = before[path].Split(", "), to = after[path].Split(", ");
			var changes = from.Zip(to, (a, b) => a == b ? null : b.Contains(' ') ? a + " -> " + b.Substring(b.IndexOf(' ') + 1) : b).Where(c => c != null).ToList();
			if (changes.Count > 0) Console.WriteLine("  " + path + ": " + string.Join(", ", changes));
		}
		Console.WriteLine("  Spa_Control: intMuiten " + control.intMuiten + ", intMouse " + control.intMouse + ", intButton " + control.intButton
			+ ", intImage " + control.intImage + ", intMask " + control.intMask);
	}
}
