/*
 * Runs an upgrade screen. On enable it restores each property's level states from PlayerPrefs and
 * redraws its drawer and the money text. After that, ClickProperty buys or refunds levels through
 * GameData and writes every property back. The props array is the shared state, and the lookup and
 * sum methods search it by name. Drawers call ClickProperty and then UpdatePropertyDrawers to show
 * the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.UI;

public class AbilitiesCanvas : MonoBehaviour
{
    public AbilityProperty[] props;

    public Text moneyText;

    [Header("Panel IN/OUT Settings")]
    public CanvasRenderer[] fadeExceptions;

    /// <summary>
    /// Sets the alpha of every CanvasRenderer under each object that HandleFadeObjects returns,
    /// skipping those listed in fadeExceptions: 1 when inOrOut is true and 0 otherwise.
    /// </summary>
    public void FadeAlpha(bool inOrOut, [Optional] GameObject targetRoot)
    {
        foreach (GameObject handledRoot in gameObject.HandleFadeObjects(targetRoot))
        {
            CanvasRenderer[] canvasRenderers = handledRoot.GetComponentsInChildren<CanvasRenderer>().Where((CanvasRenderer cr) => !fadeExceptions.Contains(cr)).ToArray();
            foreach (CanvasRenderer canvasRenderer in canvasRenderers)
            {
                canvasRenderer.SetAlpha(inOrOut ? 1 : 0);
            }
        }
    }

    private void OnEnable()
    {
        LoadData();
    }

    protected void LoadData()
    {
        foreach (AbilityProperty prop in props)
        {
            // Saved as the state of each level, e.g. "2,2,1,0"; nothing saved keeps the levels as set.
            if (PlayerPrefs.HasKey(DataString.ABILITY_ + prop.propertyName))
            {
                string[] states = PlayerPrefs.GetString(DataString.ABILITY_ + prop.propertyName).Split(',');
                // Extra saved entries are ignored, and missing ones leave later levels unchanged;
                // a non-numeric entry makes int.Parse throw.
                for (int i = 0; i < states.Length && i < prop.levels.Length; i++)
                {
                    prop.levels[i].state = int.Parse(states[i]);
                }
            }
            prop.drawer.UpdateRoot();
        }
        moneyText.text = GameData.instance.GetFormatedMoneyText();
    }

    /// <summary>
    /// A positive dir buys the next level if there is one and the money allows it. Zero or a
    /// negative dir refunds the used level's price. Each change is saved at once.
    /// </summary>
    public void ClickProperty(AbilityProperty prop, int dir)
    {
        Debug.Log(prop.propertyName + " value " + dir);
        if (dir > 0)
        {
            if (prop.GetNextValueExists(1))
            {
                if (GameData.instance.CanUseMoney(prop.GetNextPrice()))
                {
                    GameData.instance.RemoveMoney(prop.GetNextPrice());
                    prop.UnlockNextValue();
                    // SaveData rewrites the entry of every property, not only this one, before
                    // Database.Save runs.
                    SaveData();
                    Database.Save();
                }
            }
        }
        else if (prop.GetPrevValueExists(1))
        {
            // The refund is read before UseLastValue runs, so the price index is the used value as
            // it stands before the change.
            GameData.instance.AddMoney(prop.price[prop.GetUsedValue()]);
            prop.UseLastValue();
            SaveData();
            Database.Save();
        }
    }

    public Dictionary<string, float> GetUsedValues()
    {
        Dictionary<string, float> usedValues = new Dictionary<string, float>();
        foreach (AbilityProperty item in props)
        {
            // Add throws if two properties share a name.
            usedValues.Add(item.propertyName, item.GetUsedValue());
        }
        return usedValues;
    }

    /// <summary>
    /// propIndices holds indices into props, and an index outside props throws. Each entry goes through a
    /// name lookup, so with duplicate names the first match is counted.
    /// </summary>
    public int GetUsed(int[] propIndices)
    {
        int total = 0;
        foreach (int index in propIndices)
        {
            total += GetAbilityProperty(props[index].propertyName).GetUsedIndex();
        }
        return total;
    }

    /// <summary>
    /// Uses the same name lookup as GetUsed but sums unlocked indices; an empty array gives 0.
    /// </summary>
    public int GetUnlocked(int[] propIndices)
    {
        int total = 0;
        foreach (int index in propIndices)
        {
            total += GetAbilityProperty(props[index].propertyName).GetUnlockedIndex();
        }
        return total;
    }

    public int GetUsedOrUnlocked(int[] propIndices)
    {
        int total = 0;
        foreach (int index in propIndices)
        {
            total += GetAbilityProperty(props[index].propertyName).GetUsedOrUnlockedIndex();
        }
        return total;
    }

    /// <summary>
    /// Returns the first property with a matching name, or null when none matches.
    /// </summary>
    public AbilityProperty GetAbilityProperty(string name)
    {
        foreach (AbilityProperty abilityProperty in props)
        {
            if (abilityProperty.propertyName == name)
            {
                return abilityProperty;
            }
        }
        return null;
    }

    /// <summary>
    /// AbilityIndicator.HandleClick calls this after each click, so every drawer is redrawn, not
    /// only the clicked one.
    /// </summary>
    public void UpdatePropertyDrawers()
    {
        for (int i = 0; i < props.Length; i++)
        {
            props[i].drawer.UpdateRoot();
        }
        moneyText.text = GameData.instance.GetFormatedMoneyText();
    }

    protected void SaveData()
    {
        foreach (AbilityProperty prop in props)
        {
            // Writes level states joined by commas, in the form LoadData splits; for example,
            // states 2, 2, 1, 0 become "2,2,1,0".
            PlayerPrefs.SetString(DataString.ABILITY_ + prop.propertyName, string.Join(",", prop.levels.Select(level => level.state)));
        }
    }
}
