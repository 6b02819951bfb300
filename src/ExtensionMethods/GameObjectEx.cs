/*
 * Extension helpers for Unity GameObjects that reparent and reset transforms, find children by
 * name or tag, and set layers down a hierarchy, plus two list helpers. SetParentKeepTransform and
 * both ResetTransform overloads go through SetTransform, which assigns the parent first and then
 * overwrites the local values.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ExtensionMethods
{
    /// <summary>Extended GameObject class to provide new features for: SetTransform and FindChild</summary>
    public static class GameObjectEx
    {
        /// <summary>Sets Position, Rotation and Scale of a GameObject in a single step</summary>
        public static void SetTransform(
            this GameObject go,
            Transform parent,
            Vector3 localPos,
            Quaternion localRot,
            Vector3 localScale)
        {
            Transform transform = go.transform;
            // Assigning parent keeps the world pose, but the three lines after it overwrite the
            // local values, so the final pose depends only on the arguments.
            transform.parent = parent;
            transform.localPosition = localPos;
            transform.localRotation = localRot;
            transform.localScale = localScale;
        }

        public static void SetParentKeepTransform(this GameObject go, Transform parent)
        {
            Transform transform = go.transform;
            // The local values are read before the parent changes, so they stay the same relative
            // to the new parent and the world pose moves with it.
            Vector3 localPos = transform.localPosition;
            Quaternion localRot = transform.localRotation;
            Vector3 localScale = transform.localScale;

            go.SetTransform(parent, localPos, localRot, localScale);
        }

        public static void ResetTransform(this GameObject go)
        {
            // A null parent moves the object to the scene root, at the world origin with unit
            // scale.
            go.SetTransform(null, Vector3.zero, Quaternion.identity, Vector3.one);
        }

        public static void ResetTransform(this GameObject go, GameObject parent)
        {
            go.SetTransform(parent.transform,
                Vector3.zero,
                Quaternion.identity,
                Vector3.one);

            // Only this object's layer is copied; its children keep their own layers.
            go.layer = parent.layer;
        }

        public static GameObject FindChild(this GameObject go, string name)
        {
            // Transform.Find looks only at direct children, unless the name holds a '/'-separated
            // path.
            Transform ret = go.transform.Find(name);
            return ret == null ? null : ret.gameObject;
        }

        public static T Get<T>(this GameObject go) where T : Component
        {
            return go.GetComponent<T>();
        }

        public static T Get<T>(this GameObject go, string name) where T : Component
        {
            Transform t = go.transform.Find(name);
            return t == null ? null : t.GetComponent<T>();
        }

        public static void ChangeLayersRecursively(this GameObject go, int layerIndex)
        {
            Transform transform = go.transform;
            transform.gameObject.layer = layerIndex;
            for (int i = 0; i < transform.childCount; i++)
            {
                Transform child = transform.GetChild(i);
                child.gameObject.layer = layerIndex;
                child.gameObject.ChangeLayersRecursively(layerIndex);
            }
        }

        public static Transform FindChildRecursively(this GameObject go, string name)
        {
            // Passing true includes inactive objects. The results also include this object itself,
            // so a matching root name returns the root.
            foreach (Transform t in go.transform.GetComponentsInChildren(typeof(Transform), true))
            {
                if (string.Equals(t.name, name))
                    return t;
            }

            return null;
        }

        public static Transform[] FindChildWithTagRecursively(this GameObject go, string tag)
        {
            List<Transform> children = new List<Transform>();

            foreach (Transform t in go.transform.GetComponentsInChildren(typeof(Transform), true))
            {
                if (t.CompareTag(tag))
                    children.Add(t);
            }

            return children.ToArray();
        }

        public static GameObject[] FindChildGameObjectWithTagRecursively(this GameObject go, string tag)
        {
            List<GameObject> children = new List<GameObject>();

            foreach (Transform t in go.transform.GetComponentsInChildren(typeof(Transform), true))
            {
                if (t.CompareTag(tag))
                    children.Add(t.gameObject);
            }

            return children.ToArray();
        }

        public static void ShuffleList<T>(this IList<T> list)
        {
            int n = list.Count;
            while (n > 1)
            {
                n--;
                // Unity's integer Range excludes its max, so k runs from 0 to n. For three items,
                // the first pass picks from 0..2 and the second from 0..1; lists of 0 or 1 items
                // stay unchanged.
                int k = Random.Range(0, n + 1);
                T value = list[k];
                list[k] = list[n];
                list[n] = value;
            }
        }

        public static List<T> ToList<T>(this System.Collections.ArrayList arrayList)
        {
            List<T> list = new List<T>(arrayList.Count);
            // Each element is cast to T, so an element of another type throws
            // InvalidCastException.
            foreach (T instance in arrayList)
                list.Add(instance);
     
            return list;
        }
    }
}
