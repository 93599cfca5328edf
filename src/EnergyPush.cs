/*
 * Notificate only writes the requested time to the Unity log and schedules nothing.
 */
using System;
using UnityEngine;

public static class EnergyPush
{
    public static void Notificate(DateTime date)
    {
        Debug.Log("trying to notificate use at " + date);
    }
}
