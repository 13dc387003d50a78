// Stand-in for the Unity engine's Object: names, null-after-destroy, Destroy at the end of the frame, Find and Instantiate with deep copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			if (ReferenceEquals(a, b))
				return true;
			if (ReferenceEquals(a, null))
				return b.destroyed;
			if (ReferenceEquals(b, null))
				return a.destroyed;
			return false;
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return o != null; }

		public override bool Equals(object other)
		{
			return (other == null || other is Object) && this == (Object)other;
		}

		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		public static void Destroy(Object obj, float t)
		{
			if (obj != null)
				Host.QueueDestroy(obj, Time.time + t);
		}

		public static void DestroyImmediate(Object obj) { Host.DestroyNow(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.keep = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject g in Host.objects)
				if (g.activeInHierarchy)
					foreach (Component c in g.components)
						if (type.IsInstanceOfType(c))
							return c;
			return null;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)FindObjectOfType(typeof(T));
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (GameObject g in Host.objects)
				if (g.activeInHierarchy)
					foreach (Component c in g.components)
						if (c is T)
							found.Add((T)(Object)c);
			return found.ToArray();
		}

		public static Object Instantiate(Object original) { return Copy(original, false, Vector3.zero, Quaternion.identity); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Copy(original, true, position, rotation);
		}

		static Object Copy(Object original, bool place, Vector3 position, Quaternion rotation)
		{
			GameObject go = original is Component ? ((Component)original).gameObject : original as GameObject;
			if (go == null)
			{
				// An asset such as a Material is copied field by field here, so reference fields
				// like a Material's colour table stay shared with the original, whereas Unity's
				// Instantiate gives an independent copy.
				Object clone = (Object)original.MemberwiseClone();
				clone.name = original.name + "(Clone)";
				return clone;
			}
			Dictionary<object, Object> map = new Dictionary<object, Object>(ReferenceEqualityComparer.Instance);
			Host.Hold();
			try
			{
				GameObject copy = CopyTree(go.transform, null, map);
				copy.name = go.name + "(Clone)";
				if (place)
				{
					copy.transform.position = position;
					copy.transform.rotation = rotation;
				}
				foreach (KeyValuePair<object, Object> pair in map)
					if (pair.Key is Component && !(pair.Key is Transform))
						CopyFields((Component)pair.Key, (Component)pair.Value, map);
			}
			finally
			{
				Host.Release();
			}
			return map[original];
		}

		static GameObject CopyTree(Transform source, Transform parent, Dictionary<object, Object> map)
		{
			GameObject from = source.gameObject;
			GameObject to = new GameObject(from.name);
			map[from] = to;
			map[source] = to.transform;
			to.tag = from.tag;
			to.layer = from.layer;
			to.active = from.activeSelf;
			if (parent != null)
			{
				to.transform.parentTransform = parent;
				parent.children.Add(to.transform);
			}
			to.transform.localPosition = source.localPosition;
			to.transform.localRotation = source.localRotation;
			to.transform.localScale = source.localScale;
			foreach (Component c in from.components)
				if (!(c is Transform))
					map[c] = Host.Attach(to, c.GetType());
			foreach (Transform child in source.children)
				CopyTree(child, to.transform, map);
			return to;
		}

		// Every field a script or engine component declares, with references into the copied hierarchy pointing at the copies.
		static void CopyFields(Component from, Component to, Dictionary<object, Object> map)
		{
			if (from is Behaviour)
				((Behaviour)to).isEnabled = ((Behaviour)from).isEnabled;
			// Private fields without SerializeField are copied too. Objects that are neither Unity
			// Objects, arrays nor List<T>, such as dictionaries or plain classes, end up shared
			// with the original. Unity's Instantiate copies only serialized fields and leaves the
			// rest at their initial values.
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsDefined(typeof(NonSerializedAttribute), false) && !typeof(Delegate).IsAssignableFrom(f.FieldType))
						f.SetValue(to, Remap(f.GetValue(from), map));
		}

		static object Remap(object value, Dictionary<object, Object> map)
		{
			Object copy;
			if (value is Object)
				return map.TryGetValue(value, out copy) ? copy : value;
			Array array = value as Array;
			if (array != null && array.Rank == 1)
			{
				Array clone = (Array)array.Clone();
				if (!array.GetType().GetElementType().IsValueType)
					for (int i = 0; i < clone.Length; i++)
						clone.SetValue(Remap(clone.GetValue(i), map), i);
				return clone;
			}
			if (value != null && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in (IList)value)
					list.Add(Remap(item, map));
				return list;
			}
			return value;
		}
	}

	public class ScriptableObject : Object
	{
	}
}
