/*
 * A ScriptableObject asset, creatable from the Create menu, that holds an open flag and a sprite.
 */
using UnityEngine;

[CreateAssetMenu]
public class Lego : ScriptableObject
{
    public bool IsOpen;
    public Sprite Sprite;
}
