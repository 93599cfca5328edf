/*
 * Stores a cursor Transform and a rolling time for the Inspector, with no logic of its own.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Audio;

public class DailyPrize : MonoBehaviour
{
    public Transform Cursor;
    public float TimeRooling;
}
