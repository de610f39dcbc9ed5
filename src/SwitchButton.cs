/*
 * On click, shows the Activate color and button objects and hides the Deactivate pair, switching
 * which of two states is visible.
 */
using UnityEngine;

public class SwitchButton : MonoBehaviour {
    

    public GameObject ActivateColor;
    public GameObject DeactivateColor;

    public GameObject ActivateButton;
    public GameObject DeactivateButton;

    public void SwitchButtonOnClick ()
    {
        ActivateColor.SetActive(true);
        DeactivateColor.SetActive(false);

        ActivateButton.SetActive(true);
        DeactivateButton.SetActive(false);

    }
}
