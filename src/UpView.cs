/*
 * Detail panel for one lego picked in the grid. It fills the header, counter and image from the
 * element's VallerexLego, shows a play button unless the type is in the no-animation list, and
 * edits the count. The nested collection maps types to buttons, with a default fallback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

public class UpView : MonoBehaviour
{
    public Localize Header;
    public Text Counter;
    public RawImage Image;

    [SerializeField] private PlayContentButtonCollection _buttons;

    private VallerexLego _lego;

    /// <summary>
    /// Types that never get a play button.
    /// </summary>
    private readonly VallerexLegoType[] _withoutAnim =
    {
        VallerexLegoType.Cash,
        VallerexLegoType.Bottles,
        VallerexLegoType.Products,
    };

    public void GetDataFromGridFill(GameObject goElement)
    {
        var legoData = goElement.GetComponent<LegoGridElement>();

        _lego = legoData.Lego;
        // Buttons from earlier picks stay on unless DisableAllButtons runs first, as MainMenu's
        // HideAll does.
        EnableButton(_lego.LegoType);
        Image.texture = _lego.Texture2D;
        Counter.text = _lego.Count.ToString();
        Header.Term = _lego.Term;
    }

    public void EnableButton(VallerexLegoType key)
    {
        // True when key is listed in _withoutAnim, in which case the method returns with no button
        // shown.
        var haveAnim = _withoutAnim.Any(legoType => legoType == key);
        Debug.Log(haveAnim);
        if (haveAnim)
        {
            return;
        }

        // Types with no mapped button fall back to the default button.
        var button = _buttons[key];
        button.SetActive(true);
    }

    public void DisableAllButtons()
    {
        foreach (var button in _buttons)
        {
            button.SetActive(false);
        }
    }

    public void Increase()
    {
        // Parses the shown text and keeps the lego's Count in step; the counter text must be an
        // integer or this throws.
        var count = int.Parse(Counter.text);
        Counter.text = (++count).ToString();
        _lego.Count++;
    }

    public void Decrease()
    {
        var count = int.Parse(Counter.text);
        // Stops at zero: from 0, neither the text nor the count changes.
        if (--count >= 0)
        {
            Counter.text = count.ToString();
            _lego.Count--;
        }
    }

    [Serializable]
    private class PlayContentButtonCollection : IEnumerable<GameObject>
    {
        [SerializeField] private GameObject _defoult;
        [SerializeField] private PlayContentButton[] _buttons;

        /// <summary>
        /// The first matching entry wins if a key repeats; unmatched keys get _defoult.
        /// </summary>
        public GameObject this[VallerexLegoType key]
        {
            get
            {
                return _buttons.Count(b => b.Key == key) != 0
                    ? _buttons.First(b => b.Key == key).Button
                    : _defoult;
            }
        }

        public IEnumerator<GameObject> GetEnumerator()
        {
            // Yields every mapped button followed by the default, so DisableAllButtons reaches all
            // of them.
            var path = new[] {_defoult};
            return _buttons.Select(b => b.Button).Concat(path).GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        [Serializable]
        private class PlayContentButton
        {
            [SerializeField] private VallerexLegoType _key;
            [SerializeField] private GameObject _button;

            public VallerexLegoType Key => _key;
            public GameObject Button => _button;
        }
    }
}
