/*
 * Route point whose passing triggers its attached actions. The locomotive's follower calls Action,
 * which fires the inspector event and then Activate on each listed component. The rear follower
 * calls ActionBack, which calls Deactivate on each. OnValidate rebuilds the list in the editor.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Events;

public class itemRoute : MonoBehaviour
{
    public UnityEngine.Events.UnityEvent Actions;

    public List<IRouteActivate> components;

    private void OnValidate()
    {
        components.Clear();
        var items = GetComponents<IRouteActivate>();
        components.AddRange(items);
        var coms = GetComponents<MonoBehaviour>();
        foreach (var item in coms)
        {
            if (item != this)
            {
                // Other components whose direct base type differs from the looked-up type are
                // logged and disabled, including classes that derive through an intermediate type.
                if (item.GetType().BaseType != System.Type.GetType("IRouteActivate"))
                {
                    Debug.LogError(item.GetType().BaseType + "не является наследником  IRouteActivate на " + this);
                    item.enabled = false;
                }
            }
        }
    }

    public virtual void Action(MainTrain train)
    {
        Actions.Invoke();

        // Destroyed entries test false and are skipped.
        foreach (var item in components)
            if (item)
                item.Activate(train);
    }

    public virtual void ActionBack(MainTrain train)
    {
        foreach (var item in components)
            if (item)
                item.Deactivate(train);
    }
}
