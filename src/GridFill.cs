/*
 * Binds grid cells to lego records from the DbControll singleton. On Start, each cell gets its
 * record, count and open state. Each later enable refreshes only the counts. Cells come either
 * from the inspector array or, when _fillChild is set, from the LegoGridElement on each child in
 * order.
 */
using UnityEngine;

public class GridFill : MonoBehaviour {

    [SerializeField] private bool _fillChild;
    [SerializeField] private LegoGridElement[] _cells;
    private DbControll _db;

    private void Start() {
        _db = Singleton<DbControll>.Instance;
        if (_fillChild) {
            _cells = new LegoGridElement[transform.childCount];
            for (int i = 0; i < transform.childCount; i++) {
                _cells[i] = transform.GetChild(i).GetComponent<LegoGridElement>();
            }
        }
        FillCells();
    }

    private void OnEnable() {
        // OnEnable runs before Start, so on the first enable _db is still null and FillCells
        // covers the setup instead.
        if (_db != null) {
            UpdateCount();
        }
    }

    private void FillCells() {
        foreach (var cell in _cells) {
            FillGridElement(cell);
        }
    }

    public void UpdateCount() {
        foreach (var cell in _cells) {
            VallerexLego lego = _db.GetLego(cell.LegoType);
            var gridElement = cell.Element;
            // Only changed counts are written, leaving matching labels untouched.
            if (gridElement.Count != lego.Count) {
                gridElement.Count = lego.Count;
            }
        }
    }

    private void FillGridElement(LegoGridElement bind) {
        VallerexLego lego = _db.GetLego(bind.LegoType);
        bind.Lego = lego;
        GridElement gridElement = bind.Element;
        gridElement.Count = lego.Count;
        gridElement.Interactable = lego.IsOpen;
    }
}
