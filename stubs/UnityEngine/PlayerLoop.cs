// Stand-in for the Unity player's frame loop: loads a scene built in code, sends Awake, Start and
// Update, runs Invoke and coroutines, steps physics, clones prefabs and destroys at the frame's end.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		internal class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public float due;
			public float repeat;
		}

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public bool endOfFrame;
			public int frame;
		}

		/// <summary>
		/// Every GameObject of the loaded scene, children included.
		/// </summary>
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();

		/// <summary>
		/// Replaces the scene: every Awake of the active objects, then every Start.
		/// </summary>
		public static void Load(params GameObject[] roots)
		{
			objects.Clear();
			invokes.Clear();
			routines.Clear();
			destroyQueue.Clear();
			Physics.contacts.Clear();
			Time.time = 0f;
			Time.frameCount = 0;
			foreach (var root in roots) AddToScene(root);
			foreach (var root in roots) Awaken(root);
			RunStarts();
		}

		public static void Frame()
		{
			Time.frameCount++;
			Time.time += Time.deltaTime;
			RunStarts();
			Physics.Simulate();
			foreach (var component in Components())
			{
				if (!Live(component)) continue;
				var behaviour = component as MonoBehaviour;
				// This loop sends no FixedUpdate or LateUpdate, which Unity's player loop sends
				// every frame.
				if (behaviour != null && behaviour.started) SendMessage(behaviour, "Update", null);
				var animator = component as Animator;
				if (animator != null) animator.Tick();
			}
			RunInvokes();
			RunStarts();
			Resume(false);
			Resume(true);
			foreach (var obj in destroyQueue.ToArray()) DestroyNow(obj);
			destroyQueue.Clear();
			Input.EndFrame();
		}

		internal static IEnumerable<Component> Components()
		{
			foreach (var go in objects.ToArray())
				foreach (var component in go.components.ToArray())
					yield return component;
		}

		static bool Live(Component component)
		{
			var behaviour = component as Behaviour;
			return component && (behaviour == null || behaviour.enabled) && component.gameObject.activeInHierarchy;
		}

		static void AddToScene(GameObject go)
		{
			go.inScene = true;
			objects.Add(go);
			foreach (var child in go.transform.children) AddToScene(child.gameObject);
		}

		internal static void Awaken(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (var component in go.components.ToArray())
			{
				var behaviour = component as MonoBehaviour;
				if (behaviour == null || behaviour.awoken) continue;
				behaviour.awoken = true;
				SendMessage(behaviour, "Awake", null);
			}
			foreach (var child in go.transform.children.ToArray()) Awaken(child.gameObject);
		}

		static void RunStarts()
		{
			for (var again = true; again;)
			{
				again = false;
				foreach (var component in Components())
				{
					var behaviour = component as MonoBehaviour;
					if (behaviour == null || behaviour.started || !behaviour.awoken || !Live(behaviour)) continue;
					behaviour.started = true;
					SendMessage(behaviour, "Start", null);
					again = true;
				}
			}
		}

		static void RunInvokes()
		{
			foreach (var invocation in invokes.ToArray())
			{
				if (!invocation.target)
				{
					invokes.Remove(invocation);
					continue;
				}
				if (invocation.due > Time.time) continue;
				if (invocation.repeat < 0f) invokes.Remove(invocation);
				else invocation.due += invocation.repeat;
				SendMessage(invocation.target, invocation.method, null);
			}
		}

		internal static void Step(MonoBehaviour owner, IEnumerator body)
		{
			if (!body.MoveNext()) return;
			// Only a yielded WaitForEndOfFrame waits for the frame's end. Any other yielded value,
			// WaitForSeconds or a nested coroutine included, resumes on the next frame, whereas
			// Unity waits out the seconds or the inner coroutine.
			routines.Add(new Routine { owner = owner, body = body, endOfFrame = body.Current is WaitForEndOfFrame, frame = Time.frameCount });
		}

		static void Resume(bool endOfFrame)
		{
			foreach (var routine in routines.ToArray())
			{
				if (routine.endOfFrame != endOfFrame || (!endOfFrame && routine.frame >= Time.frameCount)) continue;
				routines.Remove(routine);
				if (routine.owner && routine.owner.gameObject.activeInHierarchy) Step(routine.owner, routine.body);
			}
		}

		static void DestroyNow(Object obj)
		{
			var go = obj as GameObject;
			if (go == null)
			{
				var component = obj as Component;
				Release(obj);
				if (component != null) component.gameObject.components.Remove(component);
				return;
			}
			go.transform.parent = null;
			MarkDestroyed(go);
		}

		static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			objects.Remove(go);
			foreach (var component in go.components) Release(component);
			foreach (var child in go.transform.children) MarkDestroyed(child.gameObject);
		}

		/// <summary>
		/// A behaviour that has woken gets OnDestroy first.
		/// </summary>
		static void Release(Object obj)
		{
			var behaviour = obj as MonoBehaviour;
			if (behaviour != null && behaviour.awoken) SendMessage(behaviour, "OnDestroy", null);
			obj.destroyed = true;
		}

		/// <summary>
		/// Calls a script's method by name, whatever its access; a missing one is skipped. An
		/// exception is logged and the frame goes on, as in Unity.
		/// </summary>
		internal static void SendMessage(Component target, string method, object argument)
		{
			var argCount = argument == null ? 0 : 1;
			var key = target.GetType().FullName + "." + method + "/" + argCount;
			MethodInfo found;
			if (!messages.TryGetValue(key, out found))
			{
				for (var type = target.GetType(); found == null && type != null && type != typeof(Component); type = type.BaseType)
					foreach (var candidate in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (candidate.Name == method && candidate.GetParameters().Length == argCount) found = candidate;
				messages[key] = found;
			}
			if (found == null) return;
			try
			{
				found.Invoke(target, argument == null ? null : new[] { argument });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
		}

		/// <summary>
		/// Clones the whole tree and points each reference into the original tree at its clone.
		/// </summary>
		internal static GameObject Clone(GameObject original)
		{
			var map = new Dictionary<Object, Object>();
			var root = CloneTree(original, map);
			root.name = original.name + "(Clone)";
			foreach (var clone in map.Values)
				if (clone is Component) Remap((Component)clone, map);
			AddToScene(root);
			Awaken(root);
			return root;
		}

		static GameObject CloneTree(GameObject original, Dictionary<Object, Object> map)
		{
			var go = new GameObject(original.name);
			go.components.Clear();
			go.active = original.active;
			map[original] = go;
			foreach (var component in original.components)
			{
				var clone = (Component)component.CloneFields();
				clone.gameObject = go;
				var behaviour = clone as MonoBehaviour;
				if (behaviour != null) behaviour.awoken = behaviour.started = false;
				clone.OnCloned();
				go.components.Add(clone);
				map[component] = clone;
			}
			go.SetTransform(go.GetComponent<Transform>());
			foreach (var child in original.transform.children.ToArray())
				CloneTree(child.gameObject, map).transform.parent = go.transform;
			return go;
		}

		static void Remap(Component clone, Dictionary<Object, Object> map)
		{
			for (var type = clone.GetType(); type.Assembly != typeof(Object).Assembly; type = type.BaseType)
				foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					field.SetValue(clone, Remapped(field.GetValue(clone), map));
		}

		static object Remapped(object value, Dictionary<Object, Object> map)
		{
			var obj = value as Object;
			Object mapped;
			if (!ReferenceEquals(obj, null)) return map.TryGetValue(obj, out mapped) ? mapped : obj;
			var array = value as Array;
			if (array != null)
			{
				var copy = (Array)array.Clone();
				for (var i = 0; i < copy.Length; i++) copy.SetValue(Remapped(copy.GetValue(i), map), i);
				return copy;
			}
			var list = value as IList;
			if (list == null || !value.GetType().IsGenericType) return value;
			var newList = (IList)Activator.CreateInstance(value.GetType());
			foreach (var item in list) newList.Add(Remapped(item, map));
			return newList;
		}
	}
}
