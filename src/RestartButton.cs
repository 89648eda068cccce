/*
 * Calls GameController.RestartGame when the Button on the same object is clicked; RequireComponent
 * ensures that Button exists.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class RestartButton : MonoBehaviour {

    [SerializeField] private GameController gameController;

    private void Start() {
        var button = GetComponent<Button>();
        button.onClick.AddListener(OnClick);
    }

    private void OnClick() {
        gameController.RestartGame();
    }
}
