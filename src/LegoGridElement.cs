/*
 * Ties a grid cell to a lego type, its GridElement and the runtime VallerexLego data assigned
 * through Lego, which UpView reads when the cell is picked.
 */
using UnityEngine;

public class LegoGridElement : MonoBehaviour
{
    [SerializeField] private VallerexLegoType _legoType;
    [SerializeField] private GridElement _element;
    [SerializeField] private bool _autoBindByIndex = true;

    public VallerexLegoType LegoType
    {
        get { return _legoType; }
        private set { _legoType = value; }
    }

    public GridElement Element => _element;
    public VallerexLego Lego { get; set; }

    private void Awake()
    {
        if (_autoBindByIndex)
        {
            // Sibling order maps onto enum values, so the third child gets the type whose value is
            // 2; reordering children changes the types.
            LegoType = (VallerexLegoType) transform.GetSiblingIndex();
        }
    }
}
