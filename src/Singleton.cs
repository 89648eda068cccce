/*
 * On Awake, keeps the first instance of T in a static field and destroys the object of any later
 * one; Instance stays null until that first Awake runs.
 */
using UnityEngine;

public class Singleton<T> : EvsatraBehaviour where T : Singleton<T> {

    private static T _instance;

    public static T Instance { get { return _instance; } }

    protected virtual void Awake() {
        if (_instance == null) {
            _instance = (T)this;
        } else {
            Destroy(gameObject);
        }
    }
}
