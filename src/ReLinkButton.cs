/*
 * Exposes a Button reference so other scripts, such as InfoOpener, can find it by component and
 * add listeners.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReLinkButton : MonoBehaviour {

    [SerializeField] private Button _button;

    public Button Button {
        get {
            return _button;
        }

        set {
            _button = value;
        }
    }
}
