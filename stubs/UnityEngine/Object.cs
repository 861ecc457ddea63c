// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour and
// Transform. Not the engine; it does what the game's scripts and the player need of it.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		/// <summary>
		/// A destroyed object reads as null, as in Unity.
		/// </summary>
		public static implicit operator bool(Object obj)
		{
			return !ReferenceEquals(obj, null) && !obj.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			if (!a || !b) return !a && !b;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return other is Object && this == (Object)other;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			// This gives the bare name, whereas Unity appends the type in parentheses.
			return name;
		}

		public static Object Instantiate(Object original)
		{
			// Only a GameObject can be cloned in this stub, so a component fails the cast; Unity
			// clones the component's whole GameObject and returns the copied component.
			return PlayerLoop.Clone((GameObject)original);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var clone = PlayerLoop.Clone((GameObject)original);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		/// <summary>
		/// Done at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj) PlayerLoop.destroyQueue.Add(obj);
		}

		internal Object CloneFields()
		{
			return (Object)MemberwiseClone();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool inScene;

		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		internal void SetTransform(Transform value)
		{
			transform = value;
		}

		/// <summary>
		/// Calls the method of that name on each script of this object.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var component in components.ToArray()) PlayerLoop.SendMessage(component, methodName, value);
		}

		public void SetActive(bool value)
		{
			active = value;
			if (value && inScene) PlayerLoop.Awaken(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T();
			component.gameObject = this;
			components.Add(component);
			if (inScene && activeInHierarchy) PlayerLoop.Awaken(this);
			return component;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (var component in components)
				if (component is T found) return found;
			return null;
		}

		public T[] GetComponentsInChildren<T>() where T : class
		{
			var found = new List<T>();
			Collect(found);
			return found.ToArray();
		}

		void Collect<T>(List<T> found) where T : class
		{
			foreach (var component in components)
				if (component is T match) found.Add(match);
			// Inactive children are collected too, whereas Unity's GetComponentsInChildren without
			// arguments skips inactive objects.
			foreach (var child in transform.children) child.gameObject.Collect(found);
		}

		public T GetComponentInParent<T>() where T : class
		{
			for (var t = transform; t != null; t = t.parent)
			{
				var found = t.gameObject.GetComponent<T>();
				if (found != null) return found;
			}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() where T : class { return gameObject.GetComponentsInChildren<T>(); }
		public T GetComponentInParent<T>() where T : class { return gameObject.GetComponentInParent<T>(); }

		/// <summary>
		/// Called on a clone after its fields were copied, for state that must not be shared.
		/// </summary>
		internal virtual void OnCloned() { }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			InvokeRepeating(methodName, time, -1f);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			PlayerLoop.invokes.Add(new PlayerLoop.Invocation { target = this, method = methodName, due = Time.time + time, repeat = repeatRate });
		}

		/// <summary>
		/// Runs to the first yield at once; resumes after WaitForEndOfFrame at the frame's end, after
		/// null on the next frame.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			PlayerLoop.Step(this, routine);
			return new Coroutine();
		}
	}

	public sealed class Coroutine { }

	public sealed class WaitForEndOfFrame { }

	/// <summary>
	/// Positions are translations only: a child's world position is its parent's plus its own.
	/// </summary>
	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				// The local position is kept, so the world position shifts with the new parent;
				// Unity's parent setter keeps the world position instead.
				if (value != null) value.children.Add(this);
			}
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		internal override void OnCloned()
		{
			parentTransform = null;
			children = new List<Transform>();
		}
	}
}
