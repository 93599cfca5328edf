/*
 * Wraps Unity's Debug logging and line drawing so each call forwards only when Debug.isDebugBuild
 * is true. That holds in the editor and in development builds; in other players every call does
 * nothing.
 */
using UnityEngine;

public static class CDebug {
    public static void Log(object message, Object context = null) {
        if (Debug.isDebugBuild) {
            Debug.Log(message, context);
        }
    }

    public static void LogWarning(object message, Object context = null) {
        if (Debug.isDebugBuild) {
            Debug.LogWarning(message, context);
        }
    }

    public static void LogError(object message, Object context = null) {
        if (Debug.isDebugBuild) {
            Debug.LogError(message, context);
        }
    }

    /// <summary>
    /// With duration 0 the line lasts one frame, and depthTest false draws it over scene geometry;
    /// DrawRay's dir gives both direction and length.
    /// </summary>
    public static void DrawLine(Vector3 start, Vector3 end, Color color = default(Color), float duration = 0, bool depthTest = false) {
        if (Debug.isDebugBuild) {
            Debug.DrawLine(start, end, color, duration, depthTest);
        }
    }

    public static void DrawRay(Vector3 start, Vector3 dir, Color color = default(Color), float duration = 0, bool depthTest = false) {
        if (Debug.isDebugBuild) {
            Debug.DrawRay(start, dir, color, duration, depthTest);
        }
    }
}
