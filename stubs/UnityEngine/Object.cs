// Stand-in for the Unity engine (Unity can't run here): the object tree and its components.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }

		// As in Unity, an object tests false when it is null.
		public static implicit operator bool(Object obj) {
			return obj != null;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
	}

	public class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject>();
		List<Component> components = new List<Component>();

		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name, params Type[] components) {
			this.name = name;
			transform = (Transform)AddComponent(typeof(RectTransform));
			foreach (Type type in components) {
				AddComponent(type);
			}
			all.Add(this);
		}

		public Component AddComponent(Type componentType) {
			Component cs = (Component)Activator.CreateInstance(componentType, true);
			cs.gameObject = this;
			components.Add(cs);
			return cs;
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		public void SetActive(bool value) {
			activeSelf = value;
		}

		// Calls the method, public or not, on each MonoBehaviour of the object; with no receiver it does nothing.
		public void SendMessage(string methodName, object value = null) {
			foreach (MonoBehaviour cs in components.OfType<MonoBehaviour>().ToList()) {
				MethodInfo method = cs.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				if (method != null) {
					method.Invoke(cs, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
				}
			}
		}

		// The newest object of that name.
		public static GameObject Find(string name) {
			return all.LastOrDefault(obj => obj.name == name);
		}
	}

	public class Transform : Component, IEnumerable {
		List<Transform> children = new List<Transform>();
		Transform parent;

		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = new Quaternion(0, 0, 0, 1);
		public Vector3 position;

		public IEnumerator GetEnumerator() {
			return children.GetEnumerator();
		}

		// A direct child of that name, or null.
		public Transform Find(string name) {
			return children.Find(cs => cs.name == name);
		}

		public void SetParent(Transform parent) {
			this.parent?.children.Remove(this);
			this.parent = parent;
			parent?.children.Add(this);
		}
	}

	public class RectTransform : Transform {
		public Vector2 sizeDelta;
		public Vector2 anchoredPosition;
	}
}
