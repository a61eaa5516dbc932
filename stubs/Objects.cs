// Stand-in for Unity's object model (UnityEngine), written from this project's callers; not Unity's
// code. Objects, components, messages, the transform hierarchy and the camera; the frame that drives
// them is Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityStandIn;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get => objectName; set => objectName = value; }

		/// <summary>Takes effect at the end of the frame, once t seconds have passed.</summary>
		public static void Destroy(Object obj, float t = 0)
		{
			if (obj) Host.doomed.Add((obj, Time.time + t));
		}

		public static void DontDestroyOnLoad(Object target)
		{
			var root = (target as GameObject ?? ((Component)target).gameObject).transform;
			while (root.parent != null) root = root.parent;
			root.gameObject.kept = true;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Host.Clone(original, position, rotation);

		/// <summary>A destroyed object equals null.</summary>
		public static bool operator ==(Object a, Object b)
		{
			bool noA = a is null || a.destroyed, noB = b is null || b.destroyed;
			return noA || noB ? noA && noB : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object obj) => obj != null;
		public override bool Equals(object other) => ReferenceEquals(this, other);
		public override int GetHashCode() => base.GetHashCode();
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, kept, prefab;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Host.objects.Add(this);
		}

		public Transform transform { get; }

		/// <summary>Active itself and under active parents, and not a prefab: the object is in play.</summary>
		internal bool inPlay => active && !prefab && !destroyed && (transform.parent == null || transform.parent.gameObject.inPlay);

		public void SetActive(bool value) => active = value;

		public Component AddComponent(Type componentType) => Attach((Component)Activator.CreateInstance(componentType));

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		public bool CompareTag(string tag) => this.tag == tag;

		/// <summary>Calls the method on every script of this object; one that returns IEnumerator runs as a coroutine.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var script in components.OfType<MonoBehaviour>().ToList())
				Host.Call(script, methodName, value);
		}

		public static GameObject Find(string name) => Host.objects.Find(g => g.name == name && g.inPlay);

		Component Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour script) Host.Added(script);
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
	}

	/// <summary>World pose over a local one: a child keeps its place relative to its parent.</summary>
	public sealed class Transform : Component
	{
		internal Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.rotation * localPosition + parentTransform.position;
			set => localPosition = parentTransform == null ? value : parentTransform.rotation.Inverse() * (value - parentTransform.position);
		}

		public Quaternion rotation
		{
			get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = (parentTransform == null ? value : parentTransform.rotation.Inverse() * value).Normalized();
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }

		/// <summary>Setting it keeps the world pose.</summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				var (p, r) = (position, rotation);
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				(position, rotation) = (p, r);
			}
		}

		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		internal int guiDepth;

		/// <summary>Runs the routine at once up to its first yield.</summary>
		public void StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);
	}

	/// <summary>Orthographic: orthographicSize is half the view's height; it looks along its forward axis.</summary>
	public sealed class Camera : Component
	{
		public float orthographicSize = 5;

		public static Camera main => Host.objects.Find(g => g.inPlay && g.CompareTag("MainCamera"))?.GetComponent<Camera>();

		float HalfWidth => orthographicSize * Screen.width / Screen.height;

		/// <summary>Pixels from the bottom-left.</summary>
		public Ray ScreenPointToRay(Vector3 position) => new Ray(
			transform.position + transform.rotation * new Vector3((position.x / Screen.width * 2 - 1) * HalfWidth, (position.y / Screen.height * 2 - 1) * orthographicSize, 0),
			transform.rotation * Vector3.forward);

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			var p = transform.rotation.Inverse() * (position - transform.position);
			return new Vector3((p.x / HalfWidth + 1) / 2 * Screen.width, (p.y / orthographicSize + 1) / 2 * Screen.height, p.z);
		}
	}
}
