/*
 * Assigns textures[i] as _MainTex of materials[i]. textures needs at least as many entries as
 * materials.
 */
using UnityEngine;

/// <summary>
/// Банк многоязычностей
/// </summary>
public class MultilanguageBank : MonoBehaviour 
{
    public Material[] materials;
    public Texture[] textures;

    public void Set()
    {
        for (int i = 0; i < materials.Length; i++)
        {
            materials[i].SetTexture("_MainTex", textures[i]);
        }
    }
}
