/*
 * On tablets only, replaces the term of the Localize component with the serialized term; phones
 * keep the term set in the inspector.
 */
using UnityEngine;

public class TabletCpecifitTerm : MonoBehaviour
{
    [SerializeField] private I2.Loc.Localize _localize;
    [SerializeField] private string _term;
    private void Start()
    {
        if (DeviceDetector.IsTablet())
        {
            _localize.Term = _term;
        }
    }
}
