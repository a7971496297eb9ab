// Stand-in for UnityEngine's Object, GameObject, Component, Behaviour and MonoBehaviour (not Unity's code):
// objects live in the one world of EngineHost, Instantiate clones a hierarchy, Destroy takes effect at the
// end of the frame, after which the object compares equal to null, as Unity's objects do.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool _isDestroyed;

		public static bool operator ==(Object a_p, Object b_p)
		{
			bool aNull = ReferenceEquals(a_p, null) || a_p._isDestroyed;
			bool bNull = ReferenceEquals(b_p, null) || b_p._isDestroyed;
			if (aNull || bNull) {
				return aNull && bNull;
			}
			return ReferenceEquals(a_p, b_p);
		}

		public static bool operator !=(Object a_p, Object b_p)
		{
			return !(a_p == b_p);
		}

		/// <summary>
		/// Gives the bare name, whereas Unity's ToString adds the type in parentheses.
		/// </summary>
		public override string ToString()
		{
			return name;
		}

		public static T Instantiate<T>(T original_p) where T : Object
		{
			return (T)Cloner.Clone(original_p);
		}

		public static void Destroy(Object obj_p)
		{
			if (obj_p != null) {
				EngineHost.DestroyLater(obj_p);
			}
		}

		public static void DontDestroyOnLoad(Object obj_p)
		{
			GameObject go = obj_p as GameObject ?? (obj_p as Component)?.gameObject;
			if (go != null) {
				go.transform.root.gameObject._isKept = true;
			}
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> _components = new List<Component>();
		internal bool _activeSelf = true;
		internal bool _isKept;
		internal bool _isAsset;
		/// <summary>a blank placeholder model made by Resources.Load</summary>
		internal bool _isModel;
		public readonly Transform transform;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name_p) : this(name_p, false)
		{
		}

		internal GameObject(string name_p, bool isAsset_p)
		{
			name = name_p;
			_isAsset = isAsset_p;
			transform = new Transform();
			Attach(transform);
			if (!isAsset_p) {
				EngineHost.Register(this);
			}
		}

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return _activeSelf; } }

		public bool activeInHierarchy {
			get { return _activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public bool isModel { get { return _isModel; } }

		public void SetActive(bool value_p)
		{
			if (_activeSelf == value_p) {
				return;
			}
			if (!value_p && activeInHierarchy) {
				_activeSelf = false;
				EngineHost.OnDeactivated(this);
			}
			else {
				_activeSelf = value_p;
				if (value_p && activeInHierarchy) {
					EngineHost.OnActivated(this);
				}
			}
		}

		internal void Attach(Component c_p)
		{
			c_p.gameObject = this;
			c_p.name = name;
			_components.Add(c_p);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type_p)
		{
			Component c = (Component)Activator.CreateInstance(type_p, true);
			Attach(c);
			EngineHost.OnComponentAdded(c);
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in _components) {
				if (c is T t && !c._isDestroyed) {
					return t;
				}
			}
			return null;
		}

		/// <summary>
		/// Inactive children are searched too, whereas Unity's GetComponentInChildren skips
		/// inactive objects unless asked to include them.
		/// </summary>
		public T GetComponentInChildren<T>() where T : class
		{
			T found = GetComponent<T>();
			if (found != null) {
				return found;
			}
			foreach (Transform child in transform._children) {
				found = child.gameObject.GetComponentInChildren<T>();
				if (found != null) {
					return found;
				}
			}
			return null;
		}

		public IEnumerable<Component> GetComponents()
		{
			return _components.ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }

		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() where T : class
		{
			return gameObject.GetComponentInChildren<T>();
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field: changing it sends no OnEnable or OnDisable, as setting Unity's enabled
		/// property does.
		/// </summary>
		public bool enabled = true;
	}

	public class Coroutine
	{
		internal MonoBehaviour _owner;
		internal string _methodName;
		internal readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
		internal object _waitFor;
		internal float _resumeTime;
		internal bool _isDone;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool _isAwoken;
		internal bool _isStarted;

		public Coroutine StartCoroutine(IEnumerator routine_p)
		{
			return EngineHost.StartCoroutine(this, routine_p, null);
		}

		public Coroutine StartCoroutine(string methodName_p)
		{
			MethodInfo method = EngineHost.FindMethod(GetType(), methodName_p, 0);
			if (method == null) {
				Debug.LogError("Coroutine '" + methodName_p + "' couldn't be started: no such method on " + GetType().Name);
				return null;
			}
			return EngineHost.StartCoroutine(this, (IEnumerator)method.Invoke(this, null), methodName_p);
		}

		public void StopCoroutine(string methodName_p)
		{
			EngineHost.StopCoroutines(this, methodName_p);
		}

		public void Invoke(string methodName_p, float time_p)
		{
			EngineHost.Invoke(this, methodName_p, time_p);
		}
	}
}
