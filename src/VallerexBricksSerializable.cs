/*
 * An empty abstract ScriptableObject base, accepted by the save and load methods of DbUtility.
 */
using System;
using UnityEngine;

[Serializable]
public abstract class VallerexBricksSerializable : ScriptableObject
{
}
