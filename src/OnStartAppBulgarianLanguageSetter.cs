/*
 * At start, if I2 localization already reports Bulgarian, clicks the Bulgarian button in code so
 * its listeners run as if it were tapped.
 */
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

public class OnStartAppBulgarianLanguageSetter : MonoBehaviour {

    [SerializeField] private Button _bulgarian;

    private void Start() {
        if (LocalizationManager.CurrentLanguage == "Bulgarian") {
            _bulgarian.onClick.Invoke();
        }
    }
}
