// Stand-in for the Unity engine: Transform hierarchy and RectTransform (no rotation maths: angles add up, points are scaled and moved).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform m_Parent;
        internal List<Transform> m_Children = new List<Transform>();
        [SerializeField] private Vector3 m_LocalPosition;
        [SerializeField] private Vector3 m_LocalScale = Vector3.one;
        [SerializeField] private Vector3 m_LocalEulerAngles;

        public Transform parent { get { return m_Parent; } }
        public int childCount { get { return m_Children.Count; } }
        public Transform GetChild(int index) { return m_Children[index]; }

        public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }
        public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }
        /// <summary>
        /// Angles are stored and returned as set in this stub, unlike Unity, which reads them back
        /// in the range 0 to 360, so -90 comes back as 270.
        /// </summary>
        public Vector3 localEulerAngles { get { return m_LocalEulerAngles; } set { m_LocalEulerAngles = value; } }
        public Vector3 lossyScale { get { return m_Parent is null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale); } }

        public Vector3 position
        {
            get { return m_Parent is null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition); }
            set { m_LocalPosition = m_Parent is null ? value : m_Parent.InverseTransformPoint(value); }
        }

        public Vector3 eulerAngles
        {
            // Angles are simply added here, so for turns about one axis a parent at 300 and a
            // child at 100 give 400, where Unity gives 40.
            get { return m_Parent is null ? m_LocalEulerAngles : m_Parent.eulerAngles + m_LocalEulerAngles; }
            set { m_LocalEulerAngles = m_Parent is null ? value : value - m_Parent.eulerAngles; }
        }

        public Vector3 TransformPoint(Vector3 p) { return position + Vector3.Scale(lossyScale, p); }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale;
            Vector3 d = p - position;
            return new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            Attach(parent, worldPositionStays);
            GameObject.Refresh(gameObject);
        }

        /// <summary>Moves this transform under parent (last sibling) without running any lifecycle.</summary>
        internal void Attach(Transform parent, bool worldPositionStays)
        {
            Vector3 pos = position;
            Vector3 scale = lossyScale;
            Vector3 euler = eulerAngles;
            m_Parent?.m_Children.Remove(this);
            m_Parent = parent;
            parent?.m_Children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                eulerAngles = euler;
                Vector3 ps = parent is null ? Vector3.one : parent.lossyScale;
                m_LocalScale = new Vector3(ps.x == 0 ? 0 : scale.x / ps.x, ps.y == 0 ? 0 : scale.y / ps.y, ps.z == 0 ? 0 : scale.z / ps.z);
            }
        }

        /// <summary>Puts t in this transform's place (AddComponent&lt;RectTransform&gt; on an object with a plain Transform).</summary>
        internal Transform Replace(Transform t)
        {
            t.m_LocalPosition = m_LocalPosition;
            t.m_LocalScale = m_LocalScale;
            t.m_LocalEulerAngles = m_LocalEulerAngles;
            t.m_Parent = m_Parent;
            t.m_Children = m_Children;
            if (!(m_Parent is null))
            {
                m_Parent.m_Children[m_Parent.m_Children.IndexOf(this)] = t;
            }
            foreach (Transform child in m_Children)
            {
                child.m_Parent = t;
            }
            t.m_GameObject = m_GameObject;
            m_GameObject.m_Components[0] = t;
            m_Destroyed = true;
            return t;
        }

        /// <summary>The child at a path of names ("A/B"), inactive ones included.</summary>
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                t = t.m_Children.Find(c => c.name == part);
                if (t is null)
                {
                    return null;
                }
            }
            return t;
        }

        public void SetSiblingIndex(int index)
        {
            if (m_Parent is null)
            {
                return;
            }
            List<Transform> list = m_Parent.m_Children;
            list.Remove(this);
            list.Insert(Mathf.Clamp(index, 0, list.Count), this);
        }
    }

    /// <summary>The rectangle of a UI element: sizeDelta around its position (the pivot is at the centre).</summary>
    public sealed class RectTransform : Transform
    {
        [SerializeField] private Vector2 m_SizeDelta = new Vector2(100, 100);

        public Vector2 sizeDelta { get { return m_SizeDelta; } set { m_SizeDelta = value; } }

        /// <summary>The rectangle in world space (scaled by lossyScale).</summary>
        internal Rect WorldRect()
        {
            Vector3 p = position;
            Vector3 s = lossyScale;
            float w = m_SizeDelta.x * s.x;
            float h = m_SizeDelta.y * s.y;
            return new Rect(p.x - w / 2, p.y - h / 2, w, h);
        }
    }
}
