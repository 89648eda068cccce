/*
 * Declares two nested serializable classes: DB, which holds an array of Ob, and Ob, whose int
 * field a starts at 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class TESTJSON : MonoBehaviour
{
    [System.Serializable]
    class DB
    {
        public Ob[] arr;
    }
    [System.Serializable]
    class Ob
    {
        public int a = 1;
    }
    private void Start()
    {
        DB ob;
        Image image;
        Sprite sprite;
        Texture2D texture;
        Color[] color;
    }
}
