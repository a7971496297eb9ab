// Stand-in for Unity's Object.Instantiate (not Unity's code): the whole hierarchy is cloned, each component is
// created anew (private fields keep their initial values) and its public fields are copied, with references
// into the cloned hierarchy, arrays and lists included, pointed at the clones.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	static class Cloner
	{
		public static Object Clone(Object original_p)
		{
			GameObject srcRoot = original_p as GameObject ?? ((Component)original_p).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject dstRoot = CloneTree(srcRoot, null, map);
			dstRoot.name = srcRoot.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map) {
				if (pair.Key is Component && !(pair.Key is Transform)) {
					CopyFields(pair.Key, pair.Value, map);
				}
			}
			EngineHost.OnInstantiated(dstRoot);
			return map[original_p];
		}

		static GameObject CloneTree(GameObject src_p, Transform parent_p, Dictionary<Object, Object> map_p)
		{
			GameObject dst = new GameObject(src_p.name);
			dst._activeSelf = src_p._activeSelf;
			dst._isModel = src_p._isModel;
			map_p[src_p] = dst;
			map_p[src_p.transform] = dst.transform;
			dst.transform.localPosition = src_p.transform.localPosition;
			dst.transform.localEulerAngles = src_p.transform.localEulerAngles;
			dst.transform.localScale = src_p.transform.localScale;
			dst.transform.parent = parent_p;
			foreach (Component c in src_p._components) {
				if (!(c is Transform)) {
					Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
					dst.Attach(copy);
					map_p[c] = copy;
				}
			}
			foreach (Transform child in src_p.transform._children.ToArray()) {
				CloneTree(child.gameObject, dst.transform, map_p);
			}
			return dst;
		}

		static void CopyFields(Object src_p, Object dst_p, Dictionary<Object, Object> map_p)
		{
			// Every public instance field is copied, [NonSerialized] ones too, unlike Unity's
			// Instantiate, which leaves fields it does not serialize at their initial values.
			foreach (FieldInfo field in src_p.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
				if (field.IsInitOnly || field.DeclaringType == typeof(Object)) {
					continue;
				}
				Type type = field.FieldType;
				object value = field.GetValue(src_p);
				if (value == null || typeof(Delegate).IsAssignableFrom(type)) {
					continue;
				}
				if (type.IsArray) {
					Array from = (Array)value;
					Array to = Array.CreateInstance(type.GetElementType(), from.Length);
					for (int i = 0; i < from.Length; i++) {
						to.SetValue(Map(from.GetValue(i), map_p), i);
					}
					field.SetValue(dst_p, to);
				}
				else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) {
					IList to = (IList)Activator.CreateInstance(type);
					foreach (object item in (IList)value) {
						to.Add(Map(item, map_p));
					}
					field.SetValue(dst_p, to);
				}
				else if (type.IsValueType || type == typeof(string) || typeof(Object).IsAssignableFrom(type)) {
					field.SetValue(dst_p, Map(value, map_p));
				}
			}
		}

		static object Map(object value_p, Dictionary<Object, Object> map_p)
		{
			if (value_p is Object obj && map_p.TryGetValue(obj, out Object clone)) {
				return clone;
			}
			return value_p;
		}
	}
}
