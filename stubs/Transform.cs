// Stand-in for Unity's Transform and RectTransform. Positions follow the parent (offset by the
// parent's scale); rotation is kept as Euler angles and does not turn the children.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();

		private Transform parentTransform;

		private Vector3 local;

		private Vector3 scale = Vector3.one;

		public Vector3 eulerAngles;

		public Vector3 localPosition
		{
			get { return local; }
			set { local = value; }
		}

		public Vector3 localScale
		{
			get { return scale; }
			set { scale = value; }
		}

		public Vector3 lossyScale
		{
			get { return parentTransform == null ? scale : Vector3.Scale(parentTransform.lossyScale, scale); }
		}

		public Vector3 position
		{
			get { return parentTransform == null ? local : parentTransform.position + Vector3.Scale(parentTransform.lossyScale, local); }
			set { local = parentTransform == null ? value : divide(value - parentTransform.position, parentTransform.lossyScale); }
		}

		/// <summary>Setting the parent keeps the world position and scale, as Unity does.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 pos = position;
				Vector3 lossy = lossyScale;
				setParentLocal(value);
				position = pos;
				scale = parentTransform == null ? lossy : divide(lossy, parentTransform.lossyScale);
			}
		}

		internal void setParentLocal(Transform value)
		{
			if (parentTransform != null)
				parentTransform.children.Remove(this);
			parentTransform = value;
			if (value != null)
				value.children.Add(this);
		}

		private static Vector3 divide(Vector3 a, Vector3 b)
		{
			return new Vector3(b.x == 0 ? a.x : a.x / b.x, b.y == 0 ? a.y : a.y / b.y, b.z == 0 ? a.z : a.z / b.z);
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		/// <summary>
		/// Finds a descendant by a slash-separated path. On an instance of a placeholder prefab the
		/// missing part of the path is made of empty children.
		/// </summary>
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children)
				{
					if (c.gameObject.name == part)
					{
						next = c;
						break;
					}
				}
				if (next == null)
				{
					if (!gameObject.placeholder)
						return null;
					GameObject made = new GameObject(part, true);
					made.placeholder = true;
					made.transform.setParentLocal(t);
					next = made.transform;
				}
				t = next;
			}
			return t;
		}

		public void LookAt(Vector3 target)
		{
			Vector3 d = target - position;
			if (d == Vector3.zero)
				return;
			float yaw = (float)(System.Math.Atan2(d.x, d.z) * 180 / System.Math.PI);
			float pitch = (float)(-System.Math.Atan2(d.y, System.Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / System.Math.PI);
			eulerAngles = new Vector3(pitch, yaw, 0f);
		}

		internal void copyFrom(Transform t)
		{
			local = t.local;
			scale = t.scale;
			eulerAngles = t.eulerAngles;
		}

		internal override Component cloneFor(GameObject owner)
		{
			return owner.transform;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;

		public Vector2 sizeDelta;
	}
}
