// Stand-in for UnityEngine.Transform (Unity 4): hierarchy with local/world position, rotation and (approximate lossy) scale; setting parent keeps the world pose.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space { World, Self }

	public class Transform : Component
	{
		internal Transform _parent;
		internal List<Transform> _children = new List<Transform>();
		internal Vector3 _localPosition, _localScale = Vector3.one;
		internal Quaternion _localRotation = Quaternion.identity;

		public Vector3 localPosition { get { return _localPosition; } set { _localPosition = value; } }
		public Quaternion localRotation { get { return _localRotation; } set { _localRotation = value; } }
		public Vector3 localScale { get { return _localScale; } set { _localScale = value; } }
		internal Vector3 lossyScale { get { return _parent == null ? _localScale : Vector3.Scale(_parent.lossyScale, _localScale); } }

		public Vector3 position
		{
			get { return _parent == null ? _localPosition : _parent.position + _parent.rotation * Vector3.Scale(_parent.lossyScale, _localPosition); }
			set { _localPosition = _parent == null ? value : Vector3.Divide(Quaternion.Inverse(_parent.rotation) * (value - _parent.position), _parent.lossyScale); }
		}

		public Quaternion rotation
		{
			get { return _parent == null ? _localRotation : _parent.rotation * _localRotation; }
			set { _localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Transform parent
		{
			get { return _parent; }
			set
			{
				if (ReferenceEquals(value, _parent)) return;
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				if (_parent != null) _parent._children.Remove(this);
				_parent = value;
				if (value != null) value._children.Add(this);
				position = p;
				rotation = r;
				_localScale = value == null ? s : Vector3.Divide(s, value.lossyScale);
				Host.RefreshTree(_gameObject);
			}
		}

		public int childCount { get { return _children.Count; } }
		public Transform GetChild(int pIndex) { return _children[pIndex]; }

		public void Rotate(Vector3 pAxis, float pAngle, Space pSpace = Space.Self)
		{
			Quaternion q = Quaternion.AngleAxis(pAngle, pAxis);
			rotation = pSpace == Space.Self ? rotation * q : q * rotation;
		}

		public void Translate(Vector3 pTranslation) { position = position + rotation * pTranslation; }

		public void LookAt(Vector3 pTarget)
		{
			Vector3 d = pTarget - position;
			if (d != Vector3.zero) rotation = Quaternion.LookRotation(d, Vector3.up);
		}

		public Transform Find(string pName)
		{
			Transform t = this;
			foreach (string n in pName.Split('/'))
				if ((t = t._children.Find(c => c._gameObject._name == n)) == null) return null;
			return t;
		}

		public Transform FindChild(string pName) { return Find(pName); }
	}
}
