using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Fadelenebilecek Sahnedeki root objecti Contextler
/// </summary>
public class FadeSettings
{
    /// <summary>
    /// FadeSettings is a plain class without Serializable, so Unity will neither show it nor save
    /// it as an Inspector field.
    /// </summary>
    public GameObject fadeGroupRoot;
    public float startAlpha;
    public float endAlpha;
    public float fadeTime;
    /// <summary>
    /// Fadeleme süresince ignorelanacak uı componentleri
    /// </summary>
    public CanvasRenderer[] fadeExceptions;
    /// <summary>
    /// Fade ettirmeden önce root objectin aktiflenip aktiflenmeyeceği
    /// </summary>
    public bool activateRoot;
}
