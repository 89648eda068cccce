/*
 * A persistent single instance that informs the first Info receiver when the AR scene with the set
 * build index loads. It does this only if the tagged starter button was pressed first. It survives
 * scene loads and reattaches its button listener each time the Menu scene loads, while later
 * copies destroy themselves.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class InfoOpener : Informer<Info> {

    [SerializeField] private int _arSceneBuildIndex;
    private static bool _inited;
    private bool _needToOpen;
    private const string Tag = "SpecificARstarter";

    private void Start() {
        // The static flag lets a copy that arrives with a reloaded scene remove itself while the
        // first one stays.
        if (_inited) {
            Destroy(gameObject);
        } else {
            Subscribe();
            DontDestroyOnLoad(gameObject);
            _inited = true;
            SceneManager.sceneLoaded += OnSceneLoad;
        }
    }

    private void OnSceneLoad(Scene scene, LoadSceneMode mode) {
        if (scene.name == "Menu") {
            Subscribe();
        }else if (scene.buildIndex == _arSceneBuildIndex && _needToOpen) {
            InformFirst();
            _needToOpen = false;
        }
    }

    private void Subscribe() {
        FindSubscribe();
    }

    private void FindSubscribe() {
        GameObject starter = GameObject.FindGameObjectWithTag(Tag);
        Debug.Log(starter.name);
        var buttton = starter.GetComponent<ReLinkButton>().Button;
        buttton.onClick.AddListener(SetNeedOpen);
    }

    public void SetNeedOpen() {
        _needToOpen = true;
    }
}
