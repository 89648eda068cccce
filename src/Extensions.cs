using System;
using System.Collections;
using UnityEngine;

public static class Extensions
{
    public static void ForEach<T>(this T[] array, Action<T> action)
    {
        foreach (var item in array)
        {
            action(item);
        }
    }

    /// <summary>
    /// Runs the action once the given seconds of game time have passed, on a coroutine of the
    /// behaviour.
    /// </summary>
    public static void WaitAndExecute(this MonoBehaviour behaviour, float seconds, Action action)
    {
        behaviour.StartCoroutine(WaitAndExecute(seconds, action));
    }

    private static IEnumerator WaitAndExecute(float seconds, Action action)
    {
        yield return new WaitForSeconds(seconds);
        action();
    }
}
