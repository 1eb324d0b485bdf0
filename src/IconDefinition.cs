/*
 * Serializable sprite reference, a tk2d collection plus a sprite id, that Apply sets onto a
 * sprite.
 */
using System;
using UnityEngine;

[System.Serializable]
public class IconDefinition
{
    public int spriteDefinitionID;
    public tk2dSpriteCollectionData collection;
    
    public void Apply(tk2dSprite pSprite)
    {
        pSprite.SetSprite(collection, spriteDefinitionID);
    }
}
