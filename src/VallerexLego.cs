/*
 * An entry for a lego in the content: a type key, a collected count and a texture, plus an IsOpen
 * that also sets the count.
 */
using System;
using UnityEngine;

[Serializable]
public class VallerexLego : VallerexBaseModel
{
    public VallerexLegoType LegoType;

    [SerializeField] private int _count;
    [SerializeField] private Texture2D _texture2D;

    public int Count {get => _count; set => _count = value; }

    public override bool IsOpen 
    { 
        get => _isOpen;
        set
        {
            // Only a change from closed to open resets Count to 1; reopening an open lego keeps
            // the count, and closing it leaves the count unchanged.
            if (value && !_isOpen)
            {
                Count = 1;
            }
            _isOpen = value;
        }
    }

    public Texture2D Texture2D {get => _texture2D; set => _texture2D = value; }
}
