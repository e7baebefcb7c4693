using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game scene's event system: a pressed button acts in the next frame's Update, as a tap on the
/// screen does.
/// </summary>
public class EventSystem : MonoBehaviour
{
    public static readonly Queue<Action> Pressed = new Queue<Action>();

    private void Update()
    {
        while (Pressed.Count > 0)
        {
            Pressed.Dequeue()();
        }
    }
}
