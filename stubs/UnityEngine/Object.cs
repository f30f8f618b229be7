// Stand-in for the Unity engine's object model and coroutines, not rebuilt: only what the
// scripts, the example and the tests call. The host (example/ or a test) builds the scene and
// calls Awake, Start, Update, OnTriggerEnter and OnDrawGizmos through SendMessage.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private static readonly List<Object> live = new List<Object>();

		private bool destroyed;

		public string name { get; set; }

		public Object() => live.Add(this);

		public static T FindObjectOfType<T>() where T : Object => live.OfType<T>().FirstOrDefault();

		public static T[] FindObjectsOfType<T>() where T : Object => live.OfType<T>().ToArray();

		// Destroys every live object, as a single scene load does with the scene before.
		internal static void DestroyAll()
		{
			live.ForEach(obj => obj.destroyed = true);
			live.Clear();
		}

		// A destroyed object equals null and converts to false, as in the engine.
		private static bool IsNull(Object obj) => ReferenceEquals(obj, null) || obj.destroyed;

		public static implicit operator bool(Object obj) => !IsNull(obj);

		public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);

		public static bool operator !=(Object a, Object b) => !(a == b);

		public override bool Equals(object other) => other is Object obj && this == obj;

		public override int GetHashCode() => base.GetHashCode();
	}

	public sealed class GameObject : Object
	{
		private readonly List<Component> components = new List<Component>();

		public string tag = "Untagged";

		public bool activeSelf { get; private set; } = true;

		public Transform transform { get; }

		public GameObject gameObject => this;

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		// Calls the method of that name, private ones too, on each component that has it.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component component in components.ToList())
			{
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine) => Time.Resume(this, routine);
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public static class Time
	{
		private static readonly List<(float due, MonoBehaviour owner, IEnumerator routine)> waiting = new List<(float, MonoBehaviour, IEnumerator)>();

		public static float time { get; private set; }

		public static float timeScale = 1f;

		// Runs a routine to its next yield and keeps it until its wait has passed.
		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				waiting.Add((time + ((routine.Current as WaitForSeconds)?.seconds ?? 0f), owner, routine));
			}
		}

		// For the host: moves the clock on, resuming each routine at the moment its wait ends,
		// unless its object has been destroyed.
		public static void Advance(float seconds)
		{
			float end = time + seconds;
			while (waiting.Count > 0 && waiting.Min(entry => entry.due) <= end)
			{
				var next = waiting.OrderBy(entry => entry.due).First();
				waiting.Remove(next);
				time = next.due;
				if (next.owner)
				{
					Resume(next.owner, next.routine);
				}
			}
			time = end;
		}
	}

	public class Transform : Component
	{
		public Transform parent;

		// The offset from the parent's position; the parent's rotation and scale are left out.
		public Vector3 localPosition;

		public Quaternion rotation = Quaternion.identity;

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion turn = Quaternion.AngleAxis(angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}
	}
}
