// Stand-in for the Unity engine: 2D boxes, bodies and line casts, with no gravity or collision response.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    // A box of size centred on its object, whatever the object's scale.
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 size = new Vector2(1, 1);
    }

    public class Collision2D
    {
        public readonly GameObject gameObject;

        internal Collision2D(GameObject gameObject)
        {
            this.gameObject = gameObject;
        }
    }

    public static class Physics2D
    {
        public static bool Linecast(Vector2 start, Vector2 end, int layerMask)
        {
            foreach (Collider2D box in Engine.Colliders())
            {
                Vector3 centre = box.transform.position;
                float enter = 0f, leave = 1f;
                if ((layerMask & (1 << box.gameObject.layer)) != 0
                    && Crosses(start.x, end.x - start.x, centre.x, box.size.x / 2, ref enter, ref leave)
                    && Crosses(start.y, end.y - start.y, centre.y, box.size.y / 2, ref enter, ref leave))
                {
                    return true;
                }
            }
            return false;
        }

        // Narrows the part of the segment inside the box along one axis; false once none is left.
        private static bool Crosses(float start, float delta, float centre, float half, ref float enter, ref float leave)
        {
            if (delta == 0f)
            {
                return Math.Abs(start - centre) <= half;
            }
            float a = (centre - half - start) / delta, b = (centre + half - start) / delta;
            enter = Math.Max(enter, Math.Min(a, b));
            leave = Math.Min(leave, Math.Max(a, b));
            return enter <= leave;
        }
    }

    public struct LayerMask
    {
        // Unity's built-in layers and the project's own "Ground".
        private static readonly Dictionary<string, int> layers = new Dictionary<string, int>
        {
            { "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 }, { "Ground", 8 }
        };

        public static int NameToLayer(string layerName)
        {
            return layers.TryGetValue(layerName, out int layer) ? layer : -1;
        }
    }
}
