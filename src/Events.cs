/*
 * Declares a serializable UnityEvent subclass carrying one UnityEngine.Vector2 argument.
 */
using UnityEngine;
using System;
using UnityEngine.Events;
#pragma warning disable 219,162,414

public static class Events
{
    [System.Serializable]
    public class Vector2 : UnityEvent<UnityEngine.Vector2> { }
}
