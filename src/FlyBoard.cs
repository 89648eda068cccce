/*
 * Shows an info board in front of the camera only on the first run. A PlayerPrefs key records that
 * it has been shown.
 */
using UnityEngine;

    public class FlyBoard : MonoBehaviour {

        [SerializeField] 
        private float _lifeTime = 20;
        [SerializeField]
        private float _distanceFromCamera = 0.36f;
    
        private const string VrInfoKey = "VrInfo";
        private void Start() {
            if (PlayerPrefs.HasKey(VrInfoKey)) {
                // If the key exists, the board has already been shown once and is removed
                // immediately.
                Destroy(gameObject);
                return;
            }
            var camera = Camera.main.transform;
            // Parenting to the camera keeps the board at _distanceFromCamera in front of the view
            // as the camera moves.
            transform.parent = camera;
            transform.localPosition = _distanceFromCamera*Vector3.forward;
            transform.localEulerAngles = Vector3.up;
            Destroy(gameObject, _lifeTime);
            // Only whether the key exists is checked, so the value 0 is never read. Save writes it
            // to disk right away.
            PlayerPrefs.SetInt(VrInfoKey, 0);
            PlayerPrefs.Save();
        }
    }
