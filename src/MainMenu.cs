/*
 * Mediator for the main menu buttons: each notification plays a click, hides the whole menu, then
 * re-enables only what the sender's screen needs. The four section buttons show their scroll view,
 * title term and header. Both back buttons return to the collection view. Settings shows the
 * language panel, and a grid element opens UpView filled from that element. A sender matching
 * nothing leaves everything hidden.
 */
using System.Linq;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : Mediator
{
    [SerializeField] private AudioSource _click;
    [SerializeField] private Localize _title;

    [SerializeField] private Button _collection;
    [SerializeField] private Button _games;
    [SerializeField] private Button _ar;
    [SerializeField] private Button _vr;

    [SerializeField] private ScrollRect _scroll;
    [SerializeField] private RectTransform _collectionView;
    [SerializeField] private RectTransform _gameObjectView;
    [SerializeField] private RectTransform _arView;
    [SerializeField] private RectTransform _vrView;

    [SerializeField] private GameObject _language;

    [SerializeField] private Button[] _gridElement;
    [SerializeField] private UpView _upView;
    [SerializeField] private Button _settings;
    [SerializeField] private Button _info;
    [SerializeField] private Button _backFromUpView;
    [SerializeField] private Button _backFromSettings;

    /// <summary>
    /// Branches are tested in order, so an object matching several fields takes the first branch.
    /// </summary>
    public override void Notify(GameObject sender)
    {
        _click.Play();
        HideAll();
        if (_collection.gameObject == sender)
        {
            ActivateHeader();
            SetView(_collectionView, "menu_headertext");
        }
        else if (_games.gameObject == sender)
        {
            ActivateHeader();
            SetView(_gameObjectView, "menu_icon_games");
        }
        else if (_ar.gameObject == sender)
        {
            ActivateHeader();
            SetView(_arView, "menu_icon_scan");
        }
        else if (_vr.gameObject == sender)
        {
            ActivateHeader();
            SetView(_vrView, "menu_icon_VR");
            _scroll.content = _vrView;
        }
        else if (_backFromSettings.gameObject == sender || _backFromUpView.gameObject == sender)
        {
            // Back from either screen lands on the collection view with the header restored.
            SetView(_collectionView, "menu_headertext");
            ActivateHeader();
        }
        else if (_settings.gameObject == sender)
        {
            // Settings reuses the title for the language heading but leaves the scroll view, info
            // and settings buttons hidden.
            _language.SetActive(true);
            _title.Term = "menu_language";

            _title.gameObject.SetActive(true);
            _backFromSettings.gameObject.SetActive(true);
        }
        else
        {
            // Matches by GameObject, so the sender must be the button's own object; null means the
            // sender is not a grid element.
            var selectedBtn = _gridElement.FirstOrDefault(b => b.gameObject == sender);
            if (selectedBtn != null)
            {
                _upView.gameObject.SetActive(true);
                _title.gameObject.SetActive(true);
                _upView.GetDataFromGridFill(selectedBtn.gameObject);
                _backFromUpView.gameObject.SetActive(true);
            }
        }
    }

    private void ActivateHeader()
    {
        _info.gameObject.SetActive(true);
        _settings.gameObject.SetActive(true);
        _title.gameObject.SetActive(true);
    }

    /// <summary>
    /// Hides nothing itself, so HideAll must run first or several views stay active at once.
    /// </summary>
    private void SetView(RectTransform rect, string term)
    {
        _scroll.gameObject.SetActive(true);
        _scroll.content = rect;
        _title.Term = term;
        _title.gameObject.SetActive(true);
        rect.gameObject.SetActive(true);
    }

    /// <summary>
    /// Returns the menu to a blank state, including UpView's play buttons, before Notify enables
    /// the next screen.
    /// </summary>
    private void HideAll()
    {
        SetActiveFalse(_title, _scroll, _upView, _settings, _info, _backFromSettings, _backFromUpView, _collectionView,
            _gameObjectView, _arView, _vrView);
        _upView.DisableAllButtons();
        SetActiveFalse(_language);
    }

    /// <summary>
    /// The array overloads send each item through the single-item version, so a null entry throws
    /// there.
    /// </summary>
    private static void SetActiveFalse(params Component[] go)
    {
        foreach (var component in go)
        {
            SetActiveFalse(component);
        }
    }

    private static void SetActiveFalse(params GameObject[] go)
    {
        foreach (var gameObject in go)
        {
            SetActiveFalse(gameObject);
        }
    }

    /// <summary>
    /// Calls SetActive only on objects active themselves, skipping redundant calls.
    /// </summary>
    private static void SetActiveFalse(Component go)
    {
        if (go.gameObject.activeSelf)
        {
            go.gameObject.SetActive(false);
        }
    }

    private static void SetActiveFalse(GameObject go)
    {
        if (go.activeSelf)
        {
            go.SetActive(false);
        }
    }
}
