// Stand-in for the Unity engine's objects (UnityEngine.Object, GameObject, Component, MonoBehaviour,
// Transform): only the members the game calls. Host.cs runs them; it is not Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;
		internal virtual bool Dead => destroyed;

		// As in Unity, a destroyed object is false and equals null.
		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.Dead;
		public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => ReferenceEquals(this, o);
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name;
		internal Object Copy() => (Object)MemberwiseClone();

		public static void Destroy(Object o) => Host.destroying.Add(o);
		public static void DontDestroyOnLoad(Object o) => Host.Root(o as GameObject ?? ((Component)o).gameObject).keep = true;
		/// <summary>
		/// The rotation argument is ignored here, unlike Unity, which gives the clone that
		/// rotation.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			var copy = Host.Clone(original as GameObject);
			copy.transform.position = position;
			return copy as T;
		}
		public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
		public static T[] FindObjectsOfType<T>() where T : Object =>
			Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		internal List<Component> components = new List<Component>();
		internal bool awoken, prefab, keep;

		/// <summary>
		/// The default name here is "GameObject"; Unity names such an object "New Game Object".
		/// </summary>
		public GameObject(string name = "GameObject")
		{
			this.name = name;
			Host.objects.Add(this);
			AddComponent<Transform>();
		}

		public Transform transform => (Transform)components[0];
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value) Host.Awaken(this);
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		/// <summary>
		/// Inactive children are searched here too; Unity's GetComponentInChildren without
		/// includeInactive skips them.
		/// </summary>
		public T GetComponentInChildren<T>() =>
			components.OfType<T>().Concat(transform.children.Select(c => c.gameObject.GetComponentInChildren<T>())).FirstOrDefault(c => c != null);

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			if (awoken && activeInHierarchy) Host.AwakeComponent(c);
			return c;
		}

		// Calls the method on every MonoBehaviour of this object, as GameObject.SendMessage does.
		public void SendMessage(string method, object value = null)
		{
			foreach (var b in components.OfType<MonoBehaviour>().ToArray())
				Host.Call(b, method, value == null ? new object[0] : new[] { value });
		}

		public static GameObject Find(string name) => Host.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		/// <summary>
		/// A tag that no object has gives null here; Unity throws for a tag missing from its tag
		/// list.
		/// </summary>
		public static GameObject FindWithTag(string tag) => Host.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		internal override bool Dead => destroyed || gameObject.destroyed;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);
		public Coroutine StartCoroutine(string method) => StartCoroutine((IEnumerator)Host.Call(this, method));
		public void StopAllCoroutines() => Host.StopCoroutines(this);
		public void Invoke(string method, float time) => Host.invokes.Add((this, method, Time.time + time));
		public static void print(object message) => Debug.Log(message);
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Vector3 euler;
		internal List<Transform> children = new List<Transform>();
		public Transform parent { get; private set; }

		public Vector3 localEulerAngles
		{
			get => new Vector3(Angle(euler.x), Angle(euler.y), Angle(euler.z));
			set => euler = value;
		}
		static float Angle(float a) => (a % 360 + 360) % 360;

		// World position goes through each parent's scale, rotation (Z, then X, then Y) and position.
		public Vector3 position
		{
			get => parent == null ? localPosition : parent.Point(localPosition);
			set => localPosition = parent == null ? value : parent.InversePoint(value);
		}
		Vector3 Point(Vector3 p)
		{
			p = localPosition + Rotate(euler, Vector3.Scale(localScale, p), false);
			return parent == null ? p : parent.Point(p);
		}
		Vector3 InversePoint(Vector3 w)
		{
			var p = Rotate(euler, (parent == null ? w : parent.InversePoint(w)) - localPosition, true);
			return new Vector3(p.x / localScale.x, p.y / localScale.y, p.z / localScale.z);
		}
		Vector3 Direction(Vector3 v)
		{
			v = Rotate(euler, v, false);
			return parent == null ? v : parent.Direction(v);
		}

		static Vector3 Rotate(Vector3 e, Vector3 v, bool inverse) => inverse
			? Axis(Axis(Axis(v, 1, -e.y), 0, -e.x), 2, -e.z)
			: Axis(Axis(Axis(v, 2, e.z), 0, e.x), 1, e.y);
		static Vector3 Axis(Vector3 v, int axis, float degrees)
		{
			double r = degrees * Math.PI / 180;
			float c = (float)Math.Cos(r), s = (float)Math.Sin(r);
			switch (axis)
			{
				case 0: return new Vector3(v.x, v.y * c - v.z * s, v.y * s + v.z * c);
				case 1: return new Vector3(v.x * c + v.z * s, v.y, -v.x * s + v.z * c);
				default: return new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
			}
		}

		/// <summary>
		/// Only the world position is kept across the change; Unity's SetParent also keeps world
		/// rotation and scale.
		/// </summary>
		public void SetParent(Transform newParent)
		{
			var world = position;
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
			position = world;
		}

		/// <summary>
		/// Adds the angles to the stored Euler angles; Unity composes the rotation in local space,
		/// which differs once axes combine.
		/// </summary>
		public void Rotate(Vector3 eulers) => euler = euler + eulers;
		public void Translate(Vector3 translation) => position = position + Direction(translation);
	}
}
