using UnityEngine;

/// <summary>
/// Herhangi bir nedenle haritanın kapatılmasının eventı
/// </summary>
public interface ICloseEventHandler
{
    /// <summary>
    /// Called whatever the reason for closing, so it should not assume a particular cause.
    /// </summary>
    void CloseEvent();
}
