/*
 * Holds Inspector-serialized settings for one sequence entry: a sprite sheet object, offset,
 * waiting time, color, two object references and play and foldout flags; it has no methods.
 */
using UnityEngine;
using System;

[Serializable]
public class HTSequence 
{
    [SerializeField]
    public GameObject spriteSheet;

    [SerializeField]
    public Vector3 offset;

    [SerializeField]
    public float waittingTime;

    [SerializeField]
    public Color color;

    [SerializeField]
    public GameObject spriteSheetRef;

    [SerializeField]
    public GameObject oldSpriteSheetRef;

    [SerializeField]
    public bool play = false;
    
    [SerializeField]
    public bool foldOut = true;
}
