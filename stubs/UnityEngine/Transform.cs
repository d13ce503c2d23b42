// A stand-in for the Unity engine (not Unity's code): transforms. Rotation is kept as Euler angles,
// and only the turn around y moves anything, as the game turns its objects.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;
        private Vector3 localPosition;
        private Vector3 localEulerAngles;

        // As in Unity, the world position stays when the parent changes.
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 at = position;
                if (parentTransform != null)
                {
                    parentTransform.children.Remove(this);
                }
                else
                {
                    PlayerLoop.roots.Remove(gameObject);
                }
                parentTransform = value;
                if (value != null)
                {
                    value.children.Add(this);
                }
                else
                {
                    PlayerLoop.roots.Add(gameObject);
                }
                position = at;
            }
        }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + parent.Turn(localPosition, 1); }
            set { localPosition = parent == null ? value : parent.Turn(value - parent.position, -1); }
        }

        public Vector3 eulerAngles
        {
            get
            {
                Vector3 angles = parent == null ? localEulerAngles : parent.eulerAngles + localEulerAngles;
                return new Vector3(Repeat(angles.x), Repeat(angles.y), Repeat(angles.z));
            }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        // Among the children, inactive ones too; a path such as "Menu/AllMenu" goes down level by level.
        public Transform Find(string name)
        {
            Transform found = this;
            foreach (string part in name.Split('/'))
            {
                found = found.children.FirstOrDefault(child => child.name == part);
                if (found == null)
                {
                    return null;
                }
            }
            return found;
        }

        // Moves in the object's own space.
        public void Translate(float x, float y, float z)
        {
            position += Turn(new Vector3(x, y, z), 1);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            localEulerAngles += new Vector3(xAngle, yAngle, zAngle);
        }

        // Turns a vector around y by this transform's heading (sign 1) or back (sign -1).
        private Vector3 Turn(Vector3 vector, int sign)
        {
            double angle = sign * eulerAngles.y * Math.PI / 180;
            float cos = (float)Math.Cos(angle), sin = (float)Math.Sin(angle);
            return new Vector3(vector.x * cos + vector.z * sin, vector.y, vector.z * cos - vector.x * sin);
        }

        private static float Repeat(float angle)
        {
            return (angle % 360 + 360) % 360;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }

        public Vector2 anchoredPosition { get; set; }
    }
}
