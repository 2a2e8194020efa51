// Stand-in for Unity's Object, GameObject, Component, Behaviour and MonoBehaviour: only what the
// game calls. A destroyed object compares equal to null, as in Unity.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name = string.Empty;

		internal bool destroyed;

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object o)
		{
			return o is Object && this == (Object)o;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return name;
		}

		public static Object Instantiate(Object original)
		{
			if (original == null)
				throw new ArgumentException("The Object you want to instantiate is null.");
			if (original is GameObject)
				return ((GameObject)original).clone(null);
			if (original is Component)
			{
				Component c = (Component)original;
				GameObject copy = c.gameObject.clone(null);
				int index = c.gameObject.components.IndexOf(c);
				return copy.components[index];
			}
			// Any other kind of Object comes back as the same instance, where Unity would return a
			// copy.
			return original;
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Instantiate((Object)original);
		}

		public static void Destroy(Object obj)
		{
			if (obj == null)
				return;
			// Destruction happens at once rather than at the end of the frame as in Unity, so the
			// object compares equal to null right after this call.
			if (obj is GameObject)
				((GameObject)obj).destroyTree();
			else if (obj is Component)
			{
				Component c = (Component)obj;
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else
				obj.destroyed = true;
		}

		public static void DestroyObject(Object obj)
		{
			Destroy(obj);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		/// <summary>A copy of this component's fields for a cloned object.</summary>
		internal virtual Component cloneFor(GameObject owner)
		{
			// This is a shallow copy, so a field that refers to another object of the cloned tree
			// still points at the original, whereas Unity points it at the copy.
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		internal void send(string message, object arg)
		{
			MethodInfo m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return;
			try
			{
				m.Invoke(this, m.GetParameters().Length == 0 ? null : new object[] { arg });
			}
			catch (TargetInvocationException e)
			{
				// As in Unity, a script's exception is logged and the frame goes on.
				Engine.errors.Add(e.InnerException);
				Debug.LogError(e.InnerException.ToString());
			}
		}
	}

	public class GameObject : Object
	{
		/// <summary>Every live object in the scene; prefab assets are not in it.</summary>
		internal static List<GameObject> scene = new List<GameObject>();

		internal List<Component> components = new List<Component>();

		public Transform transform;

		/// <summary>An instance of a blank placeholder prefab: missing children and components are made on demand.</summary>
		internal bool placeholder;

		private bool active = true;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, true)
		{
		}

		public GameObject(string name, params Type[] types) : this(name, true)
		{
			foreach (Type t in types)
			{
				if (t == typeof(RectTransform))
				{
					RectTransform rt = new RectTransform();
					rt.gameObject = this;
					components[0] = rt;
					transform = rt;
				}
				else
					AddComponent(t);
			}
		}

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			if (inScene)
				scene.Add(this);
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			// Only the flag changes here; Unity would also call OnEnable or OnDisable.
			active = value;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (c is T)
					return (T)(object)c;
			}
			// A placeholder makes the requested component on demand, where Unity would give null.
			if (placeholder && !typeof(T).IsAbstract)
				return (T)(object)AddComponent(typeof(T));
			return default(T);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		internal Component AddComponent(Type t)
		{
			Component c = (Component)Activator.CreateInstance(t);
			c.gameObject = this;
			components.Add(c);
			if (c is TextMesh && GetComponent<MeshRenderer>() == null)
				AddComponent(typeof(MeshRenderer));
			return c;
		}

		internal void destroyTree()
		{
			if (destroyed)
				return;
			destroyed = true;
			scene.Remove(this);
			foreach (Component c in components)
				c.destroyed = true;
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.destroyTree();
			if (transform.parent != null && !transform.parent.destroyed)
				transform.parent.children.Remove(transform);
		}

		/// <summary>A copy of this object and its children, placed in the scene at the same world position.</summary>
		internal GameObject clone(Transform parent)
		{
			GameObject copy = new GameObject(parent == null ? name + "(Clone)" : name, true);
			copy.placeholder = placeholder;
			copy.active = active;
			if (transform is RectTransform)
			{
				RectTransform rt = new RectTransform();
				rt.gameObject = copy;
				copy.components[0] = rt;
				copy.transform = rt;
			}
			copy.transform.copyFrom(transform);
			if (parent != null)
				copy.transform.setParentLocal(parent);
			else
				copy.transform.localPosition = transform.position;
			for (int i = 1; i < components.Count; i++)
			{
				copy.components.Add(components[i].cloneFor(copy));
			}
			foreach (Transform child in transform.children)
				child.gameObject.clone(copy.transform);
			return copy;
		}
	}
}
