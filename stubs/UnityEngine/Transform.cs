// Stands in for the Unity engine: Transform (hierarchy, a/b/c path lookup, local and world pose).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space { World, Self }

	public class Transform : Component, IEnumerable
	{
		internal Transform par;
		internal readonly List<Transform> kids = new List<Transform>();
		Vector3 lp, ls = Vector3.one;
		Quaternion lr = Quaternion.identity;

		internal IEnumerable<Transform> SelfAndDescendants()
		{
			yield return this;
			foreach (var k in kids.ToArray())
				foreach (var d in k.SelfAndDescendants()) yield return d;
		}

		public Transform parent { get => par; set => SetParent(value, true); }
		public void SetParent(Transform p) => SetParent(p, true);
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (ReferenceEquals(p, par)) return;
			for (var t = p; t != null; t = t.par) if (ReferenceEquals(t, this)) return;
			Vector3 wp = position, ws = lossyScale; Quaternion wr = rotation;
			bool was = go.activeInHierarchy;
			par?.kids.Remove(this);
			par = p;
			p?.kids.Add(this);
			if (worldPositionStays)
			{
				position = wp; rotation = wr;
				Vector3 s = p == null ? Vector3.one : p.lossyScale;
				localScale = new Vector3(Div(ws.x, s.x), Div(ws.y, s.y), Div(ws.z, s.z));
			}
			World.ActiveChanged(go, was);
		}
		static float Div(float a, float b) => b == 0 ? a : a / b;

		public Transform root { get { var t = this; while (t.par != null) t = t.par; return t; } }
		public int childCount => kids.Count;
		public Transform GetChild(int index)
		{
			// on a blank layout the missing children are made, named by their index
			while (go.placeholder && !go.closed && index >= kids.Count && index < 1000) World.PlaceholderChild(this, kids.Count.ToString());
			// Unity throws for an index outside the child list; this stub throws only as a List
			// index error, and on a blank layout that is not closed it fills the list up to the
			// index (below 1000) instead.
			return kids[index];
		}
		public IEnumerator GetEnumerator() => kids.ToArray().GetEnumerator();

		// a/b/c path below this transform (empty steps are skipped); on a blank layout a missing step is made
		public Transform Find(string path) => Find(path, true);
		public Transform FindChild(string path) => Find(path, true);
		internal Transform Find(string path, bool create, bool always = false)
		{
			if (path == null) return null;
			var t = this;
			foreach (var part in path.Split('/', StringSplitOptions.RemoveEmptyEntries))
			{
				Transform next = null;
				foreach (var k in t.kids) if (!k.destroyed && k.go.name == part) { next = k; break; }
				if (next == null)
				{
					// Unity's Find gives null for any missing step; here null comes only when
					// creation is off, the parent is not a blank layout, or the parent is closed
					// and always is false; otherwise a child named after the step is made and the
					// walk goes on.
					if (!create || !t.go.placeholder || (t.go.closed && !always)) return null;
					next = World.PlaceholderChild(t, part);
				}
				t = next;
			}
			return t;
		}

		public Vector3 localPosition { get => lp; set => lp = value; }
		public Quaternion localRotation { get => lr; set => lr = value; }
		public Vector3 localScale { get => ls; set => ls = value; }
		public Vector3 localEulerAngles { get => lr.eulerAngles; set => lr = Quaternion.Euler(value); }
		public Vector3 position { get => par == null ? lp : par.TransformPoint(lp); set => lp = par == null ? value : par.InverseTransformPoint(value); }
		public Quaternion rotation { get => par == null ? lr : par.rotation * lr; set => lr = par == null ? value : Quaternion.Inverse(par.rotation) * value; }
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 lossyScale => par == null ? ls : Vector3.Scale(par.lossyScale, ls);
		public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }
		public Vector3 up { get => rotation * Vector3.up; set => rotation = Quaternion.FromToRotation(Vector3.up, value); }

		internal Vector3 TransformPoint(Vector3 p)
		{
			var v = lp + lr * Vector3.Scale(ls, p);
			return par == null ? v : par.TransformPoint(v);
		}
		public Vector3 TransformPoint(float x, float y, float z) => TransformPoint(new Vector3(x, y, z));
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			if (par != null) p = par.InverseTransformPoint(p);
			var v = Quaternion.Inverse(lr) * (p - lp);
			return new Vector3(Div(v.x, ls.x), Div(v.y, ls.y), Div(v.z, ls.z));
		}

		public void Translate(Vector3 t) => position += rotation * t;
		public void Rotate(float x, float y, float z, Space space)
		{
			var q = Quaternion.Euler(x, y, z);
			if (space == Space.Self) lr = lr * q; else rotation = q * rotation;
		}
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			var q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
		public void LookAt(Transform target) { if (target != null) LookAt(target.position); }
		public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
	}
}
