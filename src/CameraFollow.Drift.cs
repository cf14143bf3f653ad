/*
 * Gives a camera with no target an idle drift. After a random delay of 0.1 to 0.9 s, it loops
 * forever: each pass jumps to a random world point near (2, -2, 0) and eases back to where it was
 * over 5 to 10 s.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public partial class CameraFollow : MonoBehaviour
{
    void Start()
    {
        // Only a camera that follows no target drifts.
        if (target == null)
            StartCoroutine(CameraMovement());
    }

    IEnumerator CameraMovement()
    {
        yield return new WaitForSeconds(UnityEngine.Random.Range(0.1f, 0.9f));

        float x, y, z, duration;

        while (true)
        {
            x = UnityEngine.Random.Range(1f, 3f);
            y = UnityEngine.Random.Range(-1f, -3f);
            z = UnityEngine.Random.Range(-0.1f, 0.1f);
            duration = UnityEngine.Random.Range(5f, 10f);

            transform.DOMove(
                new Vector3(x, y, z), duration)
                .SetEase(Ease.InOutSine)
                .From();

            // The loop waits out each tween, so the next From tween again returns to the same
            // resting position.
            yield return new WaitForSeconds(duration);
        }
    }
}
