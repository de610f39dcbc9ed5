/*
 * Switches the shop between its booster page and its theme page. It toggles a scroll menu and a
 * header pair so that one page's two objects are active and the other page's are hidden.
 */
using UnityEngine;

public class ChangeShop : MonoBehaviour
{
    public GameObject ScrollMenuBoosters;
    public GameObject ScrollMenuTheme;

    public GameObject TopBoosters;
    public GameObject TopTheme;

    /// <summary>
    /// Every scene load opens on the booster page.
    /// </summary>
    void Start()
    {
        ScrollMenuBoosters.SetActive(true);
        ScrollMenuTheme.SetActive(false);
        TopBoosters.SetActive(true);
        TopTheme.SetActive(false);
    }

    public void BoostShopButtonsToTheme()
    {
        ScrollMenuBoosters.SetActive(false);
        ScrollMenuTheme.SetActive(true);
        TopBoosters.SetActive(false);
        TopTheme.SetActive(true);
    }

    public void ThemeShopButtonsToBoost()
    {
        ScrollMenuBoosters.SetActive(true);
        ScrollMenuTheme.SetActive(false);
        TopBoosters.SetActive(true);
        TopTheme.SetActive(false);
    }


}
