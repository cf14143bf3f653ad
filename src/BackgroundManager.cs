/*
 * Holds one material and a list of textures, set in the Inspector.
 */
using UnityEngine;
using System.Collections.Generic;

public class BackgroundManager : MonoBehaviour
{
    public Material material;
    public List<Texture> textures;
}
