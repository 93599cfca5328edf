/*
 * Links an ordered array of SemItem signals into a chain and ties them to a route's points. At
 * runtime SetItems resets the shared controller to the first signal. An editor context-menu pass
 * rebuilds the chain: it clears old SemaphorPoint markers, sets the next and previous links, marks
 * the route point nearest each signal, then fills each signal's pointsZone with the points up to
 * the next marker.
 */
using UnityEngine;

public class SemaphoreRoute : MonoBehaviour {
    public Route route;
    public bool forward;
    public SemItem[] Items; // Массив семафоров
    public bool DelayInvoke;

    private void OnEnable() {
    }

    private void OnDisable() {
    }

    /// <summary>
    /// Needs at least one item; only the first signal stays active, and the controller starts
    /// tracking it with its WarningSpeed.
    /// </summary>
    public void SetItems() {
        foreach (var s in Items)
            s.gameObject.SetActive(false);
        Items[0].gameObject.SetActive(true);
        SemaphoreController.Instance.curTarget = Items[0];
        SemaphoreController.Instance.CurrentLimit = Items[0].WarningSpeed;
        SemaphoreController.Instance.index = 1;
        SemaphoreController.Instance.curDist = 100;
    }

    [ContextMenu("UpdateSemaphorePoints")]
    public void UpdateSemaphorePoints() {
        foreach (var point in route.points) {
            SemaphorPoint s = null;
            if (s = point.GetComponent<SemaphorPoint>())
                DestroyImmediate(s);
        }

        // The first item gets only nextNode and the last only previosNode; a single item gets
        // neither.
        for (int i = 0; i < Items.Length; i++) {
            var I = Items[i].GetComponent<SemItem>();
            if (i == 0) {
                if (Items.Length > 1)
                    I.nextNode = Items[i + 1];
            } else if (i == Items.Length - 1) {
                I.previosNode = Items[i - 1];
            } else {
                I.previosNode = Items[i - 1];
                I.nextNode = Items[i + 1];
            }
        }


        foreach (var item in Items) {
            itemRoute point = route.points[0];
            // Keeps whichever point is closest to the signal so far, starting from the first route
            // point.
            foreach (var p in route.points) {
                float d = Vector3.Distance(item.transform.position, point.transform.position);
                float d1 = Vector3.Distance(item.transform.position, p.transform.position);
                if (d1 < d)
                    point = p;
            }

            SemaphorPoint o;
            if (o = point.GetComponent<SemaphorPoint>()) {
                Debug.Log("pointIsOk");
            } else {
                o = point.gameObject.AddComponent<SemaphorPoint>();
            }

            o.forward = forward;
            o.semItem = item;
            o.semItem.pointsZone.Clear();
        }

        {
            var points = new System.Collections.Generic.List<itemRoute>(route.points);
            // Reversing makes zones follow the direction of travel.
            if (!forward)
                points.Reverse();
            
            foreach (var point in points) {
                SemaphorPoint s = point.GetComponent<SemaphorPoint>();
                if (s != null) {
                    int i = points.FindIndex(t => t == point);
                    int x = i;
                    // Counts unmarked points after i up to the next marker; with markers at 0 and
                    // 3 of six points, x becomes 2 and the range is points 1 to 3, including the
                    // next marker's point.
                    for (int j = i + 1; j < points.Count - 1; j++) {
                        if (points[j].GetComponent<SemaphorPoint>() == null) {
                            x++;
                        } else {
                            j = points.Count;
                        }
                    }
                    
                    s.semItem.pointsZone.AddRange(points.GetRange(i + 1, Mathf.Min(x-i+1, points.Count-i-1)));
                }
            }
            Debug.LogError("Update Semaphore Points Success");
        }
    }
}
