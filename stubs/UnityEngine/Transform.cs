// Stand-in for Unity's Transform (a TRS hierarchy: world = parent world * local), written from the game's calls.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Only Self exists here; Unity's Space also has World.
    /// </summary>
    public enum Space
    {
        Self
    }

    public class Transform : Component
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        internal Quaternion localRotation = Quaternion.identity;

        internal Transform()
        {
        }

        public Vector3 localPosition { get; set; }

        public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);

        public Vector3 position
        {
            get { return parentT is null ? localPosition : parentT.TransformPoint(localPosition); }
            set { localPosition = parentT is null ? value : parentT.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentT is null ? localRotation : parentT.rotation * localRotation; }
            set { localRotation = parentT is null ? value : parentT.rotation.Inverse() * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 localEulerAngles
        {
            get { return localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value); }
        }

        public Vector3 lossyScale
        {
            // Multiplies scales axis by axis and ignores parent rotation, while Unity's lossyScale
            // also reflects rotated parents.
            get { return parentT is null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); }
        }

        public Transform parent
        {
            get { return parentT; }
            set { SetParent(value); }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        Vector3 TransformPoint(Vector3 p)
        {
            p = localPosition + localRotation * Vector3.Scale(localScale, p);
            return parentT is null ? p : parentT.TransformPoint(p);
        }

        Vector3 InverseTransformPoint(Vector3 p)
        {
            if (parentT is not null)
            {
                p = parentT.InverseTransformPoint(p);
            }
            return Divide(localRotation.Inverse() * (p - localPosition), localScale);
        }

        static Vector3 Divide(Vector3 a, Vector3 b)
        {
            return new Vector3(b.x == 0f ? 0f : a.x / b.x, b.y == 0f ? 0f : a.y / b.y, b.z == 0f ? 0f : a.z / b.z);
        }

        public void SetParent(Transform p)
        {
            if (ReferenceEquals(p, parentT) || gameObject.destroyed)
            {
                return;
            }
            Vector3 pos = position;
            Quaternion rot = rotation;
            Vector3 scale = lossyScale;
            if (parentT is null)
            {
                Engine.roots.Remove(gameObject);
            }
            else
            {
                parentT.children.Remove(this);
            }
            parentT = p;
            if (p is null)
            {
                Engine.roots.Add(gameObject);
            }
            else
            {
                p.children.Add(this);
            }
            position = pos;
            rotation = rot;
            localScale = p is null ? scale : Divide(scale, p.lossyScale);
            Engine.Sync(gameObject);
        }

        public void Translate(Vector3 translation)
        {
            Translate(translation, Space.Self);
        }

        /// <summary>
        /// relativeTo is ignored, which matches Unity only because Self is the sole value here.
        /// </summary>
        public void Translate(Vector3 translation, Space relativeTo)
        {
            position += rotation * translation;
        }

        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            localRotation = localRotation * Quaternion.Euler(eulers);
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }
    }
}
