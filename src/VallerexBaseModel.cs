using System;
using UnityEngine;

[Serializable]
public class VallerexBaseModel 
{
    /// <summary>
    /// Localization term for the item. It is serialized but can only be read from code.
    /// </summary>
    [SerializeField] private string _term;
    [SerializeField] protected bool _isOpen;


    public string Term => _term;

    /// <summary>
    /// Virtual so that VallerexLego can react to being opened.
    /// </summary>
    public virtual bool IsOpen { get => _isOpen; set => _isOpen = value; }
}
