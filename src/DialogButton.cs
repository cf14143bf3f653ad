/*
 * Defines one- or two-button dialog types, a button's UI parts, and the text, color and click
 * action for each button.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public enum DialogType
{
    dt_single,
    dt_double
}

[System.Serializable]
public class DialogButton
{
    public Image buttonImage;
    public Text buttonText;
    public Button buttonComponent;
}

public struct DialogButtonSettings
{
    public string buttonText;
    public Color buttonColor;
    public Action action;
}
