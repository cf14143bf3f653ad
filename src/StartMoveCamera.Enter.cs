/*
 * Moves the camera in from a start offset to its local origin over two seconds, with each axis
 * easing in a way that overshoots; outside play mode, Update holds it at the offset.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public partial class StartMoveCamera : MonoBehaviour
{
    public float xPos = 10;
    public float yPos = 0;
    public float zPos = -20;

    IEnumerator Enter()
    {
        transform.localPosition = new Vector3(xPos, yPos, zPos);

        float time = 2;

        transform.DOLocalMoveX(0, time)
        .SetEase(Ease.OutBack);

        transform.DOLocalMoveY(0, time)
        .SetEase(Ease.OutBack);

        transform.DOLocalMoveZ(0, time)
        .SetEase(Ease.OutBack);

        yield return null;
    }

    void Update()
    {
        if (!Application.isPlaying)
        {
            // Only zPos values from -19.9 to -0.1 are reset to -20; a zPos of 0 or -19.95 is left
            // as it is.
            if (zPos >= -19.9f && zPos <= -0.1f)
                zPos = -20;

            transform.localPosition = new Vector3(xPos, yPos, zPos);
        }
    }
}
