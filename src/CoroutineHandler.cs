/*
 * Lets code without a MonoBehaviour run a coroutine. Each call creates a new GameObject with a
 * CoroutineInstance, which runs the iterator as a nested coroutine and destroys its own GameObject
 * once the iterator finishes.
 */
using System.Collections;
using UnityEngine;

public class CoroutineHandler
{
    public static Coroutine StartCoroutine(IEnumerator iterationResult) {
        var go = new GameObject("CoroutineHandler");
        var instance = (CoroutineInstance)go.AddComponent(typeof(CoroutineInstance));
        return instance.ProcessWork(iterationResult);
    }
}

public class CoroutineInstance : MonoBehaviour
{
    public Coroutine ProcessWork(IEnumerator iterationResult) {
        return StartCoroutine(DestroyWhenComplete(iterationResult));
    }

    public IEnumerator DestroyWhenComplete(IEnumerator iterationResult) {
        yield return StartCoroutine(iterationResult);
        Destroy(gameObject);
    }
}
