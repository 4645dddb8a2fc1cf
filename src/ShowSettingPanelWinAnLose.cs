using UnityEngine;

public class ShowSettingPanelWinAnLose : MonoBehaviour {

    public GameObject SettingPanel;

	void Start () {
	
	}
	
	void Update () {
        // Requires NGameMenu.Instance to exist on every frame. Hides the panel on Win or Loss,
        // shows it on Pause, and leaves it unchanged in any other state.
        if (NGameMenu.Instance.State == NGameMenu.NGameMenuState.Loss ||
                    NGameMenu.Instance.State == NGameMenu.NGameMenuState.Win)
        {
            if (SettingPanel.activeSelf)
            {
                SettingPanel.SetActive(false);
            }

        }
        else
        {
            if (NGameMenu.Instance.State == NGameMenu.NGameMenuState.Pause)
            {
                if (!SettingPanel.activeSelf)
                {
                    SettingPanel.SetActive(true);
                }
            }
        }
	}
}
