// Stand-in for UnityEngine (Unity engine): Transform (the tree: parent, children, local and world placement)
// and RectTransform (anchors, offsets, size). No rendering: placement is kept as numbers.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();
        Vector3 m_LocalPosition = Vector3.zero;
        Vector3 m_LocalEulerAngles = Vector3.zero;
        Vector3 m_LocalScale = Vector3.one;

        public Transform parent
        {
            get { return m_Parent; }
            set { SetParent(value, true); }
        }

        public void SetParent(Transform parent)
        {
            SetParent(parent, true);
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (ReferenceEquals(parent, m_Parent)) return;
            Vector3 pos = position;
            Vector3 scale = lossyScale;
            if (!ReferenceEquals(m_Parent, null)) m_Parent.m_Children.Remove(this);
            m_Parent = parent;
            if (!ReferenceEquals(parent, null)) parent.m_Children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                Vector3 ps = ReferenceEquals(m_Parent, null) ? Vector3.one : m_Parent.lossyScale;
                m_LocalScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            Engine.RefreshTree(gameObject);   // the object may become active or inactive under its new parent
        }

        static float Div(float a, float b)
        {
            return b == 0f ? 0f : a / b;
        }

        public int childCount
        {
            get { return m_Children.Count; }
        }

        public Transform GetChild(int index)
        {
            if (index < 0 || index >= m_Children.Count) throw new ArgumentOutOfRangeException("index", "Transform child out of bounds");
            return m_Children[index];
        }

        public IEnumerator GetEnumerator()
        {
            for (int i = 0; i < m_Children.Count; i++) yield return m_Children[i];
        }

        public Vector3 localPosition
        {
            get { return m_LocalPosition; }
            set { m_LocalPosition = value; }
        }

        public Vector3 localScale
        {
            get { return m_LocalScale; }
            set { m_LocalScale = value; }
        }

        Vector3 lossyScale
        {
            get { return ReferenceEquals(m_Parent, null) ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale); }
        }

        // World position from the parents' positions and scales (rotations are kept but not applied: no renderer).
        public Vector3 position
        {
            get { return ReferenceEquals(m_Parent, null) ? m_LocalPosition : m_Parent.position + Vector3.Scale(m_Parent.lossyScale, m_LocalPosition); }
            set { m_LocalPosition = ReferenceEquals(m_Parent, null) ? value : m_Parent.InverseTransformPoint(value); }
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 local = p - position;
            Vector3 s = lossyScale;
            return new Vector3(Div(local.x, s.x), Div(local.y, s.y), Div(local.z, s.z));
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            m_LocalEulerAngles = m_LocalEulerAngles + new Vector3(xAngle, yAngle, zAngle);
        }

        public void Translate(Vector3 translation, Space relativeTo)
        {
            position = position + translation;
        }

        internal virtual void CopyFrom(Transform other)
        {
            m_LocalPosition = other.m_LocalPosition;
            m_LocalEulerAngles = other.m_LocalEulerAngles;
            m_LocalScale = other.m_LocalScale;
        }
    }

    public sealed class RectTransform : Transform
    {
        Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f);
        Vector2 m_AnchorMax = new Vector2(0.5f, 0.5f);
        Vector2 m_AnchoredPosition = Vector2.zero;
        Vector2 m_SizeDelta = new Vector2(100f, 100f);
        Vector2 m_Pivot = new Vector2(0.5f, 0.5f);

        public Vector2 anchorMin { get { return m_AnchorMin; } set { m_AnchorMin = value; } }
        public Vector2 anchorMax { get { return m_AnchorMax; } set { m_AnchorMax = value; } }
        public Vector2 sizeDelta { get { return m_SizeDelta; } set { m_SizeDelta = value; } }
        public Vector2 pivot { get { return m_Pivot; } set { m_Pivot = value; } }

        public Vector2 offsetMin
        {
            get { return m_AnchoredPosition - Mul(m_SizeDelta, m_Pivot); }
            set
            {
                Vector2 d = value - offsetMin;
                m_SizeDelta = m_SizeDelta - d;
                m_AnchoredPosition = m_AnchoredPosition + Mul(d, Vector2.one - m_Pivot);
            }
        }

        public Vector2 offsetMax
        {
            get { return m_AnchoredPosition + Mul(m_SizeDelta, Vector2.one - m_Pivot); }
            set
            {
                Vector2 d = value - offsetMax;
                m_SizeDelta = m_SizeDelta + d;
                m_AnchoredPosition = m_AnchoredPosition + Mul(d, m_Pivot);
            }
        }

        public Rect rect
        {
            get
            {
                RectTransform p = m_Parent as RectTransform;
                Vector2 ps = ReferenceEquals(p, null) ? new Vector2(Screen.width, Screen.height) : Size(p.rect);
                float w = ps.x * (m_AnchorMax.x - m_AnchorMin.x) + m_SizeDelta.x;
                float h = ps.y * (m_AnchorMax.y - m_AnchorMin.y) + m_SizeDelta.y;
                return new Rect(-m_Pivot.x * w, -m_Pivot.y * h, w, h);
            }
        }

        static Vector2 Size(Rect r)
        {
            return new Vector2(r.width, r.height);
        }

        static Vector2 Mul(Vector2 a, Vector2 b)
        {
            return new Vector2(a.x * b.x, a.y * b.y);
        }

        internal override void CopyFrom(Transform other)
        {
            base.CopyFrom(other);
            RectTransform r = other as RectTransform;
            if (ReferenceEquals(r, null)) return;
            m_AnchorMin = r.m_AnchorMin;
            m_AnchorMax = r.m_AnchorMax;
            m_AnchoredPosition = r.m_AnchoredPosition;
            m_SizeDelta = r.m_SizeDelta;
            m_Pivot = r.m_Pivot;
        }
    }
}
