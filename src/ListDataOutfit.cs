/*
 * MonoBehaviour component that holds a list of DataOutfit entries and a separate list of sprites.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ListDataOutfit : MonoBehaviour
{
    public List<DataOutfit> dataOutfits;
    public List<Sprite> icon;
}
