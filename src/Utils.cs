/*
 * Static helpers for scene geometry: ordering transforms by distance to a point, making an empty
 * child object, random vectors and points inside a collider, and Catmull-Rom spline evaluation.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Utils
{
    public class TransformDistanceCompararer : Comparer<Transform>
    {
        public Vector3 position;

        public TransformDistanceCompararer(Vector3 pos)
        {
            position = pos;
        }

        public override int Compare(Transform x, Transform y)
        {
            // Squared distances keep the same order as true distances without a square root.
            float dist1 = (this.position - x.position).sqrMagnitude;
            float dist2 = (this.position - y.position).sqrMagnitude;
            return dist1.CompareTo(dist2);
        }
    }

    public static GameObject CreateEmpty(Transform parent = null)
    {
        GameObject newObject = new GameObject();
        if (parent)
        {
            newObject.transform.parent = parent;
            newObject.transform.position = parent.position;
            newObject.name = parent.name + "_t";
        }
        return newObject;
    }

    public static Vector3 RandomVector3(float range)
    {
        return new Vector3(UnityEngine.Random.Range(-range, range), UnityEngine.Random.Range(-range, range), UnityEngine.Random.Range(-range, range));
    }
    /// <summary>
    /// Casts from point toward the bounds center, limited to that distance, against this collider
    /// only. A hit means a surface lies between them, so the point counts as outside. This relies
    /// on the center being inside the collider.
    /// </summary>
    public static bool IsInside(Collider test, Vector3 point)
    {
        Vector3 center = test.bounds.center;
        Vector3 direction = center - point;
        Ray ray = new Ray(point, direction);
        RaycastHit hit;
        bool didIntersect = test.Raycast(ray, out hit, direction.magnitude);
        return !didIntersect;
    }
    /// <summary>
    /// Samples the bounding box uniformly and retries recursively until IsInside accepts, so each
    /// rejection adds stack depth.
    /// </summary>
    public static Vector3 GetRandomPositionInsideCollider(Collider col)
    {
        Vector3 result;
        result = col.bounds.center;
        result += new Vector3(UnityEngine.Random.Range(-col.bounds.size.x / 2f, col.bounds.size.x / 2f), UnityEngine.Random.Range(-col.bounds.size.y / 2f, col.bounds.size.y / 2f), UnityEngine.Random.Range(-col.bounds.size.z / 2f, col.bounds.size.z / 2f));

        if (IsInside(col, result))
        {
            return result;
        }
        else
            return GetRandomPositionInsideCollider(col);
    }

    /// <summary>
    /// At _i = 0 it returns _P1 and at _i = 1 it returns _P2, with _P0 and _P3 shaping the
    /// tangents.
    /// </summary>
    public static Vector3 CatmullRom(Vector3 _P0, Vector3 _P1, Vector3 _P2, Vector3 _P3, float _i)
    {
        return 0.5f * ((2.0f * _P1) + (-_P0 + _P2) * _i + (2.0f * _P0 - 5.0f * _P1 + 4.0f * _P2 - _P3) * _i * _i + (-_P0 + 3.0f * _P1 - 3.0f * _P2 + _P3) * _i * _i * _i);
    }
}
