// Stand-in for the Unity engine's Transform: local position, rotation and scale under a parent,
// world values worked out through the parents. Plain, only the members the game calls.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform p;
        internal List<Transform> kids = new List<Transform>();
        Vector3 lp, ls = Vector3.one;
        Quaternion lr = Quaternion.identity;
        public Vector3 localPosition { get { return lp; } set { lp = value; } }
        public Quaternion localRotation { get { return lr; } set { lr = value; } }
        public Vector3 localScale { get { return ls; } set { ls = value; } }

        public Transform parent
        {
            get { return p; }
            set { SetParent(value); }
        }

        public int childCount { get { return kids.Count; } }
        public Transform GetChild(int index) { return kids[index]; }

        public void SetParent(Transform parent) { SetParent(parent, true); }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            Vector3 wp = position, ws = lossyScale;
            Quaternion wr = rotation;
            p?.kids.Remove(this);
            p = parent;
            parent?.kids.Add(this);
            if (worldPositionStays)
            {
                position = wp;
                rotation = wr;
                localScale = Div(ws, parent == null ? Vector3.one : parent.lossyScale);
            }
            Engine.Refresh(gameObject);
        }

        public Vector3 position
        {
            get { return p == null ? localPosition : p.TransformPoint(localPosition); }
            set { localPosition = p == null ? value : p.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return p == null ? localRotation : p.rotation * localRotation; }
            set { localRotation = p == null ? value : Quaternion.Inverse(p.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        internal Vector3 lossyScale
        {
            // Multiplies local scales only, ignoring rotation; Unity's lossyScale also allows for
            // rotated parents.
            get { return p == null ? localScale : Mul(p.lossyScale, localScale); }
        }

        internal Vector3 TransformPoint(Vector3 v)
        {
            v = localRotation * Mul(localScale, v) + localPosition;
            return p == null ? v : p.TransformPoint(v);
        }

        internal Vector3 InverseTransformPoint(Vector3 v)
        {
            if (p != null) v = p.InverseTransformPoint(v);
            return Div(Quaternion.Inverse(localRotation) * (v - localPosition), localScale);
        }

        static Vector3 Mul(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
        static float Div(float a, float b) { return b == 0 ? 0 : a / b; }
        static Vector3 Div(Vector3 a, Vector3 b) { return new Vector3(Div(a.x, b.x), Div(a.y, b.y), Div(a.z, b.z)); }
    }
}
