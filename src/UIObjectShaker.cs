using System.Collections;
using UnityEngine;

/// <summary>
/// Shakes the object around its place for a moment, then puts it back.
/// </summary>
public class UIObjectShaker : MonoBehaviour
{
    public float duration = 0.5f;
    public float strength = 5.0f;

    public void Shake(float delay)
    {
        StartCoroutine(ShakeCoroutine(delay));
    }

    IEnumerator ShakeCoroutine(float delay)
    {
        yield return new WaitForSeconds(delay);
        Vector3 startPosition = transform.localPosition;
        for (float t = 0; t < duration; t += Time.deltaTime)
        {
            transform.localPosition = startPosition + new Vector3(Random.Range(-strength, strength), Random.Range(-strength, strength), 0f);
            yield return null;
        }
        transform.localPosition = startPosition;
    }
}
