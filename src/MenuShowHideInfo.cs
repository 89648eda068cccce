/*
 * Steps through a sequence of info panels. ShowInfo activates this object and the first panel, and
 * NextPanel hides the current panel and shows the next. Passing the last panel hides everything.
 * When hider images exist, the one matching the current panel turns transparent while the others
 * keep a dark 0.33 alpha tint. HideInfo resets all of them to that tint.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuShowHideInfo : MonoBehaviour {

    [SerializeField] private GameObject[] InfoPanels;
    [SerializeField] private Image[] HiderPanels;
    public GameObject BottomButtonsHider;

    private GameObject currentPanel;
    private Image currentHiderPanel;
    private byte currentPanelNumber;

    public void ShowInfo() {
        gameObject.SetActive(true);
            currentPanelNumber = 0;
        currentPanel = InfoPanels[0];
        currentPanel.SetActive(true);
            // With no hider images, BottomButtonsHider is left as it was.
            if (HiderPanels.Length > 0) {
                BottomButtonsHider.SetActive(true);
                currentHiderPanel = HiderPanels[0];
                currentHiderPanel.color = new Color(0, 0, 0, 0);
            }

        
    }

    private void HideInfo() {
        gameObject.SetActive(false);
        for (int i = 0; i < HiderPanels.Length; i++) {
            HiderPanels[i].color = new Color(0, 0, 0, 0.33f);
        }
        BottomButtonsHider.SetActive(false);
    }

    public void NextPanel() {
        currentPanel.SetActive(false);
        currentPanelNumber++;
        // E.g. with 3 panels, the third call moves the index to 3 and closes instead of indexing
        // past the end.
        if (currentPanelNumber >= InfoPanels.Length) {
            HideInfo();
            return;
        }
        currentPanel = InfoPanels[currentPanelNumber];
        currentPanel.SetActive(true);
        if (HiderPanels.Length > 0) {
            currentHiderPanel.GetComponent<Image>().color = new Color(0, 0, 0, 0.33f);
            // HiderPanels is indexed by the panel index, so when any hiders exist there must be at
            // least as many as panels.
            currentHiderPanel = HiderPanels[currentPanelNumber];
            currentHiderPanel.color = new Color(0, 0, 0, 0);
        }
    }


}
