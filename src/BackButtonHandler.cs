/*
 * Makes the Escape key, which Unity also reports for the Android back button, trigger the click of
 * the Button on the same object.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class BackButtonHandler : MonoBehaviour
{
    private Button _backButton;

    private void Start()
    {
        _backButton = GetComponent<Button>();
    }

    private void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape)
            && gameObject.activeInHierarchy)
        {
            _backButton.onClick.Invoke();
        }
    }
}
