/*
 * SetInteractable enables or disables every button in the serialized array together; an empty
 * array changes nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuToggle : MonoBehaviour
{
    [SerializeField] private Button[] _toggle;

    public void SetInteractable(bool value)
    {
        foreach (var button in _toggle)
        {
            button.interactable = value;
        }
    }
}
