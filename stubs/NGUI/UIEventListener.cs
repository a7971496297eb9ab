// Stand-in for NGUI's UIEventListener and UICamera (not Tasharen's code): the host delivers a touch (press,
// move, release) on an object that is active in the hierarchy and whose UIButton, if any, is enabled; a press
// and release in place is also a click. UICamera.lastWorldPosition is the touch's point through the UI camera.
// An active widget with a BoxCollider covers the whole screen, as a popup's background does: while it shows,
// only what stands beside it, under its parent, takes a touch.
using System;
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);

	/// <summary>
	/// Only onClick and onPress exist here; NGUI's listener also has events such as onHover and
	/// onDrag.
	/// </summary>
	public VoidDelegate onClick;
	public BoolDelegate onPress;

	public static UIEventListener Get(GameObject go_p)
	{
		UIEventListener listener = go_p.GetComponent<UIEventListener>();
		return listener ?? go_p.AddComponent<UIEventListener>();
	}
}

public class UICamera : MonoBehaviour
{
	/// <summary>how far, in viewport units, a touch may move and still be a click</summary>
	const float CLICK_THRESHOLD = 0.01f;

	static UICamera _current;
	static GameObject _pressed;
	static Vector3 _pressPoint;
	static bool _isDragged;

	public static Vector3 lastWorldPosition;

	public static Camera mainCamera { get { return _current == null ? null : _current.GetComponent<Camera>(); } }

	void Awake()
	{
		_current = this;
	}

	public static bool IsTouchable(GameObject go_p)
	{
		if (go_p == null || !go_p.activeInHierarchy) {
			return false;
		}
		UIButton button = go_p.GetComponent<UIButton>();
		return (button == null || button.isEnabled) && CoverOf(go_p) == null;
	}

	/// <summary>the active collider widget that covers the object, or null</summary>
	public static GameObject CoverOf(GameObject go_p)
	{
		foreach (GameObject go in EngineHost.objects) {
			if (go.activeInHierarchy && go.GetComponent<BoxCollider>() != null && go.GetComponent<UIWidget>() != null
				&& !IsUnder(go_p.transform, go.transform.parent)) {
				return go;
			}
		}
		return null;
	}

	static bool IsUnder(Transform t_p, Transform parent_p)
	{
		for (; t_p != null; t_p = t_p.parent) {
			if (t_p == parent_p) {
				return true;
			}
		}
		return false;
	}

	/// <summary>a touch goes down on the object at a viewport point; false when it can't be touched</summary>
	public static bool Press(GameObject go_p, Vector3 viewport_p)
	{
		if (!IsTouchable(go_p)) {
			return false;
		}
		_pressed = go_p;
		_pressPoint = viewport_p;
		_isDragged = false;
		lastWorldPosition = mainCamera.ViewportToWorldPoint(viewport_p);
		Send(go_p, listener => listener.onPress?.Invoke(go_p, true));
		return true;
	}

	public static void Move(Vector3 viewport_p)
	{
		lastWorldPosition = mainCamera.ViewportToWorldPoint(viewport_p);
		if (Vector3.Distance(viewport_p, _pressPoint) > CLICK_THRESHOLD) {
			_isDragged = true;
		}
	}

	public static void Release(Vector3 viewport_p)
	{
		GameObject go = _pressed;
		if (go == null) {
			return;
		}
		Move(viewport_p);
		_pressed = null;
		Send(go, listener => listener.onPress?.Invoke(go, false));
		if (!_isDragged && IsTouchable(go)) {
			Send(go, listener => listener.onClick?.Invoke(go));
		}
	}

	/// <summary>the viewport point of an object's position</summary>
	public static Vector3 ViewportPointOf(GameObject go_p)
	{
		Vector3 point = mainCamera.WorldToViewportPoint(go_p.transform.position);
		return new Vector3(point.x, point.y, 0f);
	}

	static void Send(GameObject go_p, Action<UIEventListener> send_p)
	{
		UIEventListener listener = go_p.GetComponent<UIEventListener>();
		if (listener == null) {
			return;
		}
		try {
			send_p(listener);
		}
		catch (Exception e) {
			EngineHost.Report(e);
		}
	}
}
