/*
 * Shows or hides this object by toggling it active; subclasses extend both methods.
 */
using UnityEngine;

public class ShowHideInfo : MonoBehaviour
{

    public virtual void ShowInfo() {
        gameObject.SetActive(true);
    }

    public virtual void HideInfo() {
        gameObject.SetActive(false);
    }
}
