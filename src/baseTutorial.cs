using UnityEngine;
using System;

public class baseTutorial : MonoBehaviour
{

    /// <summary>
    /// Событие при активации
    /// </summary>
    public Action onActivated = ()=> { };

    /// <summary>
    /// Событие при деактивации
    /// </summary>
    public Action onDeactivated = () => { };

    public virtual void Activate()
    {
        onActivated();
        Debug.Log(name);
    }

    public virtual void Deactivate()
    {
        onDeactivated();
    }
}
