// Stand-in for the Unity engine: the components that the scripts use. No sound device and no
// renderer: AudioSource and Animator keep what was asked so that the host can show it.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Collider2D collider2D { get { return gameObject.collider2D; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T GetComponentInParent<T>() where T : Component {
			for (Transform t = transform; t != null; t = t.parent) {
				T component = t.GetComponent<T>();
				if (component != null && t.gameObject.activeInHierarchy) return component;
			}
			return null;
		}
		internal Component Clone() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public void Invoke(string methodName, float time) { Engine.Schedule(this, methodName, time); }
	}

	public class Transform : Component, IEnumerable {
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();
		Vector3 localPosition;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = world;
			}
		}
		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}
		public Transform FindChild(string name) { return children.Find(c => c.name == name); }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}

	public class Collider2D : Behaviour { }

	public class Animator : Behaviour {
		public string state;
		public void Play(string stateName) { state = stateName; }
	}

	public class AudioSource : Behaviour {
		public int timesPlayed;
		public void Play() { timesPlayed++; }
	}

	public class SpriteRenderer : Component {
		public Color color = new Color(1f, 1f, 1f, 1f);
	}
}
