/*
 * Picks the renderer's material by the current I2 localization language: English gets _english,
 * and any other language gets _bulgarian.
 */
using I2.Loc;
using UnityEngine;

public class MaterialFromLanguage : MonoBehaviour {

    [SerializeField] private Material _bulgarian;
    [SerializeField] private Material _english;

    private void Start() {
        GetComponent<Renderer>().material = LocalizationManager.CurrentLanguage == "English" ? _english : _bulgarian;
    }
}
