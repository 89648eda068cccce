/*
 * Tracks the tower's floor count and height. Each UpHeight adds one floor and 0.7 units, so three
 * calls give 3 floors and height 2.1. Reset sets both back to zero.
 */
using UnityEngine;

public class TowerController : MonoBehaviour {

    private float _height;
    private int _cntFloor;

    public float Height {
        get {
            return _height;
        }
    }

    public int CntFloor {
        get {
            return _cntFloor;
        }
    }

    public void UpHeight() {
        _cntFloor++;
        _height += 0.7f;
    }

    public void ResetTowetHeight() {
        _cntFloor = 0;
        _height = 0;
    }


}
