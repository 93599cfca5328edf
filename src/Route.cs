/*
 * Ordered chain of itemRoute points that trains follow, plus links to next routes keyed by
 * direction. Editor helpers gather the child points, sort them by distance from the first, smooth
 * them and draw or instantiate markers along them. Static lookups return a route by its
 * transform's position and the nearest point on a route. SearchStation walks the points from a
 * start point in either direction to the first station.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class Route : MonoBehaviour
{
    /// <summary>
    /// Cache of every Route in the scene, rebuilt when it is unset or any entry has been destroyed.
    /// </summary>
    private static List<Route> TotalRoutes;

    public Color gizmosColor;
    public GameObject PrefabDebug;

    public List<itemRoute> points;

    [System.Serializable]
    public class RoutesDefenition
    {
        public RouteDirection direction;
        public Route route;
    }

    [System.Serializable]
    public class RoutesList
    {
        public RoutesDefenition[] items = new RoutesDefenition[0];

        /// <summary>
        /// Returns the route of the first entry matching the direction, or null when none does,
        /// including for an empty items array.
        /// </summary>
        public Route GetRoute(RouteDirection direction)
        {
            foreach (var item in items)
                if (item.direction == direction)
                    return item.route;
            return null;
        }
    }

    [SerializeField]
    public RoutesList routes;

    /// <summary>
    /// Rebuilds the list from direct children in hierarchy order; children without itemRoute are
    /// logged and left out.
    /// </summary>
    public void GetPoints()
    {
        points = new List<itemRoute>();
        for (int i = 0; i < transform.childCount; i++)
        {
            itemRoute step;
            if ((step = transform.GetChild(i).GetComponent<itemRoute>()))
            {
                points.Add(step);
            }
            else
            {
                Debug.LogError("point " + transform.GetChild(i).name + " does not have component itemRoute");
            }
        }
    }

    /// <summary>
    /// Needs at least one point. It orders the points by straight-line distance from the current
    /// first point, so points at x 0, 10 and 5 become 0, 5, 10 and are renamed "0", "1", "2". This
    /// matches path order only while distance from the first point grows along the route.
    /// </summary>
    public void SortPoints()
    {
        Vector3 first = points[0].transform.position;
        points.Sort(delegate(itemRoute t1, itemRoute t2)
        {
            return Vector3.Distance(t1.transform.position, first).CompareTo(Vector3.Distance(t2.transform.position, first));
        });
        for (int i = 0; i < points.Count; i++)
        {
            points[i].name = i.ToString();
        }

    }

    /// <summary>
    /// Inserts a midpoint between each neighbouring pair and re-sorts so the midpoints fall between
    /// their neighbours. It then moves the second point of each window of four to the value
    /// Utils.CatmullRom gives for that window at 0.5. With 3 points, 2 midpoints make 5 and the
    /// loop runs once, for i = 0.
    /// </summary>
    public void SmoothRoute()
    {
        List<itemRoute> ListPoints = new List<itemRoute>();
        for (int i = 0; i < points.Count - 1; i++)
        {
            var NewPoint = Utils.CreateEmpty(transform).AddComponent<itemRoute>();
            NewPoint.transform.position = Vector3.Lerp(points[i].transform.position, points[i + 1].transform.position, 0.5f);
            ListPoints.Add(NewPoint);
        }
        points.AddRange(ListPoints);
        SortPoints();

        // Points are moved in place, so each window's p0 is the point moved by the previous
        // window.
        for (int i = 0; i < points.Count - 4; i++)
        {
            Vector3 p0 = points[i].transform.position;
            Vector3 p1 = points[i + 1].transform.position;
            Vector3 p2 = points[i + 2].transform.position;
            Vector3 p3 = points[i + 3].transform.position;

            float dist1 = Vector3.Distance(p0, p1);
            float dist2 = Vector3.Distance(p2, p3);

            float Progress = Mathf.InverseLerp(dist1, dist2, 0.5f);
            points[i + 1].transform.position = Utils.CatmullRom(p0, p1, p2, p3, 0.5f);
        }
    }

    /// <summary>
    /// Logs an error on every call. It sorts the cached routes' own transforms, not their points,
    /// with the comparer built from pos and returns the first route; this throws when the scene has
    /// no Route.
    /// </summary>
    public static Route GetNearestRoute(Vector3 pos)
    {
        Debug.LogError("GetNearestRoute");
        if (TotalRoutes == null || TotalRoutes.Exists(r => r == null))
            TotalRoutes = new List<Route>(FindObjectsOfType<Route>());

        var TotalTransforms = new List<Transform>();
        foreach (var item in TotalRoutes)
        {
            TotalTransforms.Add(item.transform);
            Debug.Log(item.name);
        }
        var comporer = new Utils.TransformDistanceCompararer(pos);
        TotalTransforms.Sort(comporer);

        return TotalTransforms[0].GetComponent<Route>();
    }

    /// <summary>
    /// Sorts a copy, so route.points keeps its order; List.Sort is unstable, so equally distant
    /// points come back in no fixed order, and an empty route throws.
    /// </summary>
    public static itemRoute GetNearestPoint(Route route, Vector3 pos)
    {
        Debug.LogError("GetNearestPoint");
        var newStruct = new List<itemRoute>(route.points);

        newStruct.Sort(delegate(itemRoute t1, itemRoute t2)
        {
            return Vector3.Distance(t1.transform.position, pos).CompareTo(Vector3.Distance(t2.transform.position, pos));
        });

        return newStruct[0];
    }

    /// <summary>
    /// Instantiates one PrefabDebug marker at every point except the last and parents it under the
    /// scene object named Visual, looked up again for each marker.
    /// </summary>
    public void CreateVisualLine()
    {
        if(enabled)
        {
               for(int i = 0;i< points.Count - 1;i++)
            {
                GameObject vis= Instantiate(PrefabDebug, points[i].transform.position, Quaternion.identity);
                GameObject Visual = GameObject.Find("Visual");
                vis.transform.SetParent(Visual.transform);
              
            }
        }
    }

    /// <summary>
    /// Draws each segment between neighbouring points in gizmosColor while the component is
    /// enabled.
    /// </summary>
    void OnDrawGizmos()
    {
        if(enabled)
        {
            for (int i = 0; i < points.Count - 1; i++)
            {
                Gizmos.color = gizmosColor;
                Gizmos.DrawLine(points[i].transform.position, points[i + 1].transform.position);
            }
        }

    }

    public void ReversePoints()
    {
        points.Reverse();
    }

    /// <summary>
    /// Works on a copy. It keeps the start point and everything after it when going forward, or
    /// everything before it reversed so the nearest comes first when going backward. It returns the
    /// station of the first kept point carrying itemStation, or null; a station on the start point
    /// itself is found first.
    /// </summary>
    public Station SearchStation(itemRoute StartPoint, bool forward)
    {
        var NewStructure = new List<itemRoute>(points);
        int currentPoint = NewStructure.FindIndex(t => t == StartPoint);
       if(forward)
       {
            // Drops every point before the start, so with A B C D and start C the search runs over
            // C, D.
            NewStructure.RemoveRange(0, currentPoint == 0 ? currentPoint : currentPoint);
          
            foreach (var item in NewStructure)
            {
                if (item.GetComponent<itemStation>())
                    return item.GetComponent<itemStation>().se.station;
            }
            return null;
       }
       else
       {
            // With A B C D and start C, count is 1 and only D is removed, leaving A B C, which the
            // reversal turns into C B A.
            int count = NewStructure.Count - 1 - currentPoint;
            NewStructure.RemoveRange(currentPoint + 1, count);
            NewStructure.Reverse();
            foreach (var item in NewStructure)
            {
                if (item.GetComponent<itemStation>())
                    return item.GetComponent<itemStation>().se.station;
            }
            return null;
       }

    }
}
