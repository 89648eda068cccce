/*
 * A UI cell that shows an index, an image and an "x"-prefixed count. Its button's disabled state
 * tints the image. When auto-numbering is on, the index is the cell's position among its siblings,
 * counting from 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class GridElement : MonoBehaviour {

    [SerializeField] private Text _indexNumber;
    [SerializeField] private RawImage _content;
    [SerializeField] private Text _counter;
    [SerializeField] private Button _button;
    [SerializeField] private bool _autoSetIndexNuber = true;

    public Texture Texture {
        get {
            return _content.texture;
        }

        set {
            _content.texture = value;
        }
    }

    private Color Color {
        set {
            _content.color = value;
        }
    }

    public int Count {
        get {
            // Parses the text after the leading "x" written by the setter, so "x3" reads as 3; a
            // label without that form makes int.Parse throw.
            return int.Parse(_counter.text.Substring(1));
        }

        set {
            _counter.text = "x" + value;
        }
    }

    public bool Interactable {
        get {
            return _button.interactable;
        }

        set {
            _button.interactable = value;
            if (!value) {
                Color = new Color(0.1f, 0.79f, 1, 0.27f);
            }
        }
    }

    private void Start() {
        if (_autoSetIndexNuber) {
            // Sibling indices start at 0, so the first child shows 1.
            int index = transform.GetSiblingIndex() + 1;
            _indexNumber.text = index.ToString();
        }
    }
}
