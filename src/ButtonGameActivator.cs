/*
 * On Start, makes the assigned button clickable only if DbControll reports the chosen game as
 * open, so the database must already be initialized.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonGameActivator : MonoBehaviour
{
    [SerializeField] private Button _button;
    [SerializeField] private VallerexGameType _gameType;

    private void Start()
    {
        _button.interactable = Singleton<DbControll>.Instance.GameIsOpen(_gameType);
    }
}
