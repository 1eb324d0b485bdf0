// Stand-in for UnityEngine's physics queries (Unity 4): raycasts against oriented BoxColliders, named layers, and trigger enter/exit by world bounds.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct LayerMask
	{
		static readonly string[] _names = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null, "Field" };

		public static int NameToLayer(string pName) { return pName == null ? -1 : System.Array.IndexOf(_names, pName); }
	}

	public static class Physics
	{
		const int DEFAULT_LAYERS = ~(1 << 2);

		public static bool Raycast(Vector3 pOrigin, Vector3 pDirection, out RaycastHit pHit)
		{
			return Raycast(new Ray(pOrigin, pDirection), out pHit, float.PositiveInfinity, DEFAULT_LAYERS);
		}

		public static bool Raycast(Ray pRay, out RaycastHit pHit, float pDistance, int pLayerMask)
		{
			pHit = new RaycastHit { distance = pDistance };
			bool found = false;
			foreach (Component c in Host._components)
			{
				BoxCollider box = c as BoxCollider;
				float t;
				if (box == null || !box._on || (pLayerMask & (1 << box._gameObject.layer)) == 0 || !Hit(box, pRay, out t) || t > pHit.distance) continue;
				pHit = new RaycastHit { distance = t, point = pRay.origin + pRay.direction * t, collider = box };
				found = true;
			}
			return found;
		}

		static bool Hit(BoxCollider pBox, Ray pRay, out float pDistance)
		{
			Transform tr = pBox.transform;
			Quaternion inverse = Quaternion.Inverse(tr.rotation);
			Vector3 scale = tr.lossyScale, half = Vector3.Scale(pBox.size, scale) * 0.5f;
			Vector3 o = inverse * (pRay.origin - (tr.position + tr.rotation * Vector3.Scale(scale, pBox.center))), d = inverse * pRay.direction;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			pDistance = 0;
			for (int i = 0; i < 3; i++)
			{
				float oi = i == 0 ? o.x : i == 1 ? o.y : o.z, di = i == 0 ? d.x : i == 1 ? d.y : d.z, hi = System.Math.Abs(i == 0 ? half.x : i == 1 ? half.y : half.z);
				if (System.Math.Abs(di) < 1e-8f) { if (oi < -hi || oi > hi) return false; continue; }
				float a = (-hi - oi) / di, b = (hi - oi) / di;
				if (a > b) { float s = a; a = b; b = s; }
				if (a > near) near = a;
				if (b < far) far = b;
			}
			if (near > far || near < 0) return false;
			pDistance = near;
			return true;
		}

		static HashSet<(BoxCollider, BoxCollider)> _touching = new HashSet<(BoxCollider, BoxCollider)>();

		internal static void ClearTriggers() { _touching.Clear(); }

		internal static void Triggers(Component[] pComponents)
		{
			List<BoxCollider> boxes = new List<BoxCollider>();
			foreach (Component c in pComponents) if (c is BoxCollider && c._on) boxes.Add((BoxCollider)c);
			HashSet<(BoxCollider, BoxCollider)> now = new HashSet<(BoxCollider, BoxCollider)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					BoxCollider a = boxes[i], b = boxes[j];
					if ((!a.isTrigger && !b.isTrigger) || a._gameObject == b._gameObject || !Overlap(a, b)) continue;
					now.Add((a, b));
					if (_touching.Contains((a, b))) continue;
					Host.SendAll(a._gameObject, "OnTriggerEnter", b);
					Host.SendAll(b._gameObject, "OnTriggerEnter", a);
				}
			foreach ((BoxCollider a, BoxCollider b) in _touching)
				if (!now.Contains((a, b)) && !a._destroyed && !b._destroyed)
				{
					Host.SendAll(a._gameObject, "OnTriggerExit", b);
					Host.SendAll(b._gameObject, "OnTriggerExit", a);
				}
			_touching = now;
		}

		static bool Overlap(BoxCollider pA, BoxCollider pB)
		{
			Vector3 ca, ea, cb, eb;
			Bounds(pA, out ca, out ea);
			Bounds(pB, out cb, out eb);
			return System.Math.Abs(ca.x - cb.x) <= ea.x + eb.x && System.Math.Abs(ca.y - cb.y) <= ea.y + eb.y && System.Math.Abs(ca.z - cb.z) <= ea.z + eb.z;
		}

		static void Bounds(BoxCollider pBox, out Vector3 pCenter, out Vector3 pExtents)
		{
			Transform t = pBox.transform;
			Vector3 h = Vector3.Scale(pBox.size, t.lossyScale) * 0.5f;
			pCenter = t.position + t.rotation * Vector3.Scale(t.lossyScale, pBox.center);
			Vector3 x = t.rotation * new Vector3(h.x, 0, 0), y = t.rotation * new Vector3(0, h.y, 0), z = t.rotation * new Vector3(0, 0, h.z);
			pExtents = new Vector3(System.Math.Abs(x.x) + System.Math.Abs(y.x) + System.Math.Abs(z.x), System.Math.Abs(x.y) + System.Math.Abs(y.y) + System.Math.Abs(z.y), System.Math.Abs(x.z) + System.Math.Abs(y.z) + System.Math.Abs(z.z));
		}
	}
}
