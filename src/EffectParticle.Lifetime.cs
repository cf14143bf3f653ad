/*
 * Moves the particle up to its grandparent on Awake, or destroys it if it has no parent; after
 * three seconds it shrinks to zero over half a second and then destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public partial class EffectParticle : MonoBehaviour
{
    void Awake()
    {
        if (transform.parent)
            transform.SetParent(transform.parent.parent);
        else
            Destroy(gameObject);
    }

    void Start()
    {
        StartCoroutine(Flow());
    }

    IEnumerator Flow()
    {
        yield return new WaitForSeconds(3);

        transform.DOScale(0, 0.5f)
        .SetEase(Ease.InBack)
        .OnComplete(
            ()=>
        {
            Destroy(gameObject);
        });
    }
}
