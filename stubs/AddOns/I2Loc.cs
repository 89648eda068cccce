// Stand-in for the localization add-on (namespace I2.Loc). No translation table exists, so a
// Localize shows its term itself.
using UnityEngine;

namespace I2.Loc
{
    public static class LocalizationManager
    {
        public static string CurrentLanguage { get; set; } = "English";
    }

    public class Localize : MonoBehaviour
    {
        public string Term { get; set; } = "";
    }
}
