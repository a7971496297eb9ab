// Stand-in for the Unity player loop (not Unity's code): the one world of objects, the life cycle called by
// name (Awake, Start, Update, OnCollisionEnter, OnApplicationPause) in creation order, coroutines, Invoke,
// deferred Destroy, and scene loading through the host's builders. The host steps simulated frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		class Invocation
		{
			public MonoBehaviour owner;
			public string methodName;
			public float time;
		}

		static readonly List<GameObject> _objects = new List<GameObject>();
		static readonly List<Coroutine> _coroutines = new List<Coroutine>();
		static readonly List<Invocation> _invocations = new List<Invocation>();
		static readonly List<Object> _toDestroy = new List<Object>();
		static readonly Dictionary<string, Action> _sceneBuilders = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string, int), MethodInfo> _methods = new Dictionary<(Type, string, int), MethodInfo>();
		static string _pendingScene;
		static float _timeSceneReady;
		static AsyncOperation _pendingOperation;
		static bool _isLoading;

		/// <summary>exceptions thrown by the game's callbacks, printed to standard error as Unity's console does</summary>
		public static int exceptionCount { get; private set; }
		public static string loadedSceneName { get; private set; }
		/// <summary>raised by Reset, so that the stand-ins drop what they kept</summary>
		public static event Action resetting;

		public static void RegisterScene(string name_p, Action builder_p)
		{
			_sceneBuilders[name_p] = builder_p;
		}

		/// <summary>a new world: no objects, time 0, the seed, and the PlayerPrefs file</summary>
		public static void Reset(int seed_p, string prefsPath_p)
		{
			foreach (GameObject go in _objects.ToArray()) {
				DestroyNow(go);
			}
			_objects.Clear();
			_coroutines.Clear();
			_invocations.Clear();
			_toDestroy.Clear();
			_pendingScene = null;
			_pendingOperation = null;
			exceptionCount = 0;
			Time.time = 0f;
			Time.frameCount = 0;
			Random.InitState(seed_p);
			Input.acceleration = new Vector3(0f, 0f, -1f);
			PlayerPrefs.Open(prefsPath_p);
			resetting?.Invoke();
		}

		public static IEnumerable<GameObject> objects { get { return _objects.ToArray(); } }

		public static void LoadScene(string name_p)
		{
			foreach (GameObject go in _objects.ToArray()) {
				if (go.transform.parent == null && !go._isKept) {
					DestroyNow(go);
				}
			}
			_isLoading = true;
			try {
				// A name with no registered builder throws a KeyNotFoundException from the frame,
				// whereas Unity logs an error for a scene missing from the build and carries on.
				_sceneBuilders[name_p]();
			}
			finally {
				_isLoading = false;
			}
			loadedSceneName = name_p;
			foreach (GameObject go in _objects.ToArray()) {
				AwakeAll(go, false);
			}
		}

		/// <summary>the scene loads at the end of the first frame after its loading time</summary>
		internal static AsyncOperation RequestScene(string name_p, float loadingSec_p)
		{
			_pendingScene = name_p;
			_timeSceneReady = Time.time + loadingSec_p;
			_pendingOperation = new AsyncOperation();
			return _pendingOperation;
		}

		public static void Run(float seconds_p)
		{
			int frames = (int)Math.Round(seconds_p / Time.FRAME_SEC);
			for (int i = 0; i < frames; i++) {
				Step();
			}
		}

		/// <summary>one frame: Start, physics, Update, Invoke, coroutines, then Destroy and scene loading</summary>
		public static void Step()
		{
			Time.frameCount++;
			// Every frame lasts exactly Time.FRAME_SEC, so time and deltaTime never vary as
			// Unity's measured frame times do.
			Time.time = Time.frameCount * Time.FRAME_SEC;
			Time.deltaTime = Time.FRAME_SEC;

			bool isStarted;
			do {
				isStarted = false;
				foreach (MonoBehaviour mb in Behaviours()) {
					if (!mb._isStarted && mb._isAwoken && mb.enabled && mb.gameObject.activeInHierarchy && mb != null) {
						mb._isStarted = true;
						isStarted = true;
						Call(mb, "Start");
					}
				}
			} while (isStarted);

			// Physics steps once per frame with the frame time, whereas Unity steps on a fixed
			// timestep zero or more times a frame and calls FixedUpdate, which this loop never
			// calls.
			Physics.Simulate();

			// Only Update runs here; no LateUpdate is ever called, unlike Unity's player loop.
			foreach (MonoBehaviour mb in Behaviours()) {
				if (mb._isStarted && mb.enabled && mb.gameObject.activeInHierarchy && mb != null) {
					Call(mb, "Update");
				}
			}

			foreach (Invocation invocation in _invocations.ToArray()) {
				if (invocation.time <= Time.time) {
					_invocations.Remove(invocation);
					if (invocation.owner != null) {
						Call(invocation.owner, invocation.methodName);
					}
				}
			}

			foreach (Coroutine co in _coroutines.ToArray()) {
				if (!co._isDone && IsWaitOver(co)) {
					Advance(co);
				}
			}
			_coroutines.RemoveAll(co => co._isDone);

			foreach (Object obj in _toDestroy.ToArray()) {
				if (obj is GameObject go) {
					DestroyNow(go);
				}
				else if (obj is Component c && !c._isDestroyed) {
					c._isDestroyed = true;
					c.gameObject._components.Remove(c);
					StopCoroutines(c as MonoBehaviour, null);
				}
			}
			_toDestroy.Clear();

			if (_pendingScene != null && Time.time >= _timeSceneReady) {
				string scene = _pendingScene;
				AsyncOperation operation = _pendingOperation;
				_pendingScene = null;
				LoadScene(scene);
				operation.isDone = true;
			}
		}

		public static void SendApplicationPause(bool isPause_p)
		{
			foreach (MonoBehaviour mb in Behaviours()) {
				if (mb._isAwoken && mb.gameObject.activeInHierarchy) {
					Call(mb, "OnApplicationPause", isPause_p);
				}
			}
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			foreach (GameObject go in _objects.ToArray()) {
				foreach (Component c in go._components.ToArray()) {
					if (c is MonoBehaviour mb) {
						yield return mb;
					}
				}
			}
		}

		internal static MethodInfo FindMethod(Type type_p, string name_p, int argc_p)
		{
			if (_methods.TryGetValue((type_p, name_p, argc_p), out MethodInfo found)) {
				return found;
			}
			for (Type t = type_p; t != null && found == null; t = t.BaseType) {
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name_p && m.GetParameters().Length == argc_p);
			}
			_methods[(type_p, name_p, argc_p)] = found;
			return found;
		}

		/// <summary>calls a callback by name, as Unity does; an exception is printed and counted, and the frame goes on</summary>
		internal static object Call(MonoBehaviour mb_p, string name_p, params object[] args_p)
		{
			MethodInfo method = FindMethod(mb_p.GetType(), name_p, args_p.Length);
			if (method == null) {
				return null;
			}
			try {
				return method.Invoke(mb_p, args_p);
			}
			catch (TargetInvocationException e) {
				Report(e.InnerException);
				return null;
			}
		}

		public static void Report(Exception e_p)
		{
			exceptionCount++;
			Console.Error.WriteLine(e_p.GetType().Name + ": " + e_p.Message + "\n" + e_p.StackTrace);
		}

		internal static void Register(GameObject go_p)
		{
			_objects.Add(go_p);
		}

		static void Awake(MonoBehaviour mb_p)
		{
			mb_p._isAwoken = true;
			Call(mb_p, "Awake");
		}

		/// <summary>Awake for every behaviour of the hierarchy that is active and not yet awoken</summary>
		static void AwakeAll(GameObject go_p, bool isRecursive_p)
		{
			if (_isLoading || go_p._isAsset || !go_p.activeInHierarchy) {
				return;
			}
			foreach (Component c in go_p._components.ToArray()) {
				if (c is MonoBehaviour mb && !mb._isAwoken && !mb._isDestroyed) {
					Awake(mb);
				}
			}
			if (isRecursive_p) {
				foreach (Transform child in go_p.transform._children.ToArray()) {
					AwakeAll(child.gameObject, true);
				}
			}
		}

		internal static void OnComponentAdded(Component c_p)
		{
			if (c_p is MonoBehaviour mb && !_isLoading && !c_p.gameObject._isAsset && c_p.gameObject.activeInHierarchy) {
				Awake(mb);
			}
		}

		internal static void OnInstantiated(GameObject go_p)
		{
			AwakeAll(go_p, true);
		}

		internal static void OnActivated(GameObject go_p)
		{
			AwakeAll(go_p, true);
		}

		/// <summary>coroutines end when their object is deactivated</summary>
		internal static void OnDeactivated(GameObject go_p)
		{
			foreach (Coroutine co in _coroutines) {
				if (!co._owner.gameObject.activeInHierarchy) {
					co._isDone = true;
				}
			}
		}

		internal static void DestroyLater(Object obj_p)
		{
			if (!_toDestroy.Contains(obj_p)) {
				_toDestroy.Add(obj_p);
			}
		}

		/// <summary>
		/// Neither OnDisable nor OnDestroy is sent to the destroyed behaviours, which Unity would
		/// call.
		/// </summary>
		static void DestroyNow(GameObject go_p)
		{
			if (go_p._isDestroyed) {
				return;
			}
			foreach (Transform child in go_p.transform._children.ToArray()) {
				DestroyNow(child.gameObject);
			}
			go_p._isDestroyed = true;
			foreach (Component c in go_p._components) {
				c._isDestroyed = true;
			}
			go_p.transform.parent = null;
			_objects.Remove(go_p);
			foreach (Coroutine co in _coroutines) {
				if (co._owner.gameObject == null) {
					co._isDone = true;
				}
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner_p, IEnumerator routine_p, string methodName_p)
		{
			if (!owner_p.gameObject.activeInHierarchy) {
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner_p.gameObject.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { _owner = owner_p, _methodName = methodName_p };
			co._stack.Push(routine_p);
			_coroutines.Add(co);
			Advance(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner_p, string methodName_p)
		{
			foreach (Coroutine co in _coroutines) {
				if (co._owner == owner_p && (methodName_p == null || co._methodName == methodName_p)) {
					co._isDone = true;
				}
			}
		}

		static bool IsWaitOver(Coroutine co_p)
		{
			switch (co_p._waitFor) {
			case WaitForSeconds _:
				return Time.time >= co_p._resumeTime - 0.0001f;
			case AsyncOperation operation:
				return operation.isDone;
			case Coroutine other:
				return other._isDone;
			}
			return true;
		}

		/// <summary>runs the coroutine to its next yield</summary>
		static void Advance(Coroutine co_p)
		{
			while (!co_p._isDone) {
				IEnumerator top = co_p._stack.Peek();
				bool isMoved;
				try {
					isMoved = top.MoveNext();
				}
				catch (Exception e) {
					Report(e);
					co_p._isDone = true;
					return;
				}
				if (!isMoved) {
					co_p._stack.Pop();
					if (co_p._stack.Count == 0) {
						co_p._isDone = true;
					}
					continue;
				}
				co_p._waitFor = top.Current;
				if (top.Current is IEnumerator nested) {
					co_p._stack.Push(nested);
					continue;
				}
				if (top.Current is WaitForSeconds wait) {
					co_p._resumeTime = Time.time + wait._seconds;
				}
				return;
			}
		}

		internal static void Invoke(MonoBehaviour owner_p, string methodName_p, float time_p)
		{
			_invocations.Add(new Invocation { owner = owner_p, methodName = methodName_p, time = Time.time + time_p });
		}
	}

	public class WaitForSeconds
	{
		internal readonly float _seconds;

		public WaitForSeconds(float seconds_p)
		{
			_seconds = seconds_p;
		}
	}

	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
	}
}
