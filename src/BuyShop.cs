/*
 * Grants boosters in fixed bundles. Start loads three persisted counters. Each pack method adds
 * the same amount to all three counters, saves them under the same PlayerPrefs keys and refreshes
 * the three labels.
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class BuyShop : MonoBehaviour
{
    /// <summary>
    /// These counters are written to PlayerPrefs after every purchase but are only read back from
    /// storage in Start.
    /// </summary>
    public int ClockBoostBuy;
    public int LazerBoostBuy;
    public int AutoPlayBoostBuy;
    public int CheckThemeBuy;

    public TMP_Text ClockBoostNRText;
    public TMP_Text AutoPlayBoostNRText;
    public TMP_Text LazerBoostNRText;
    /// <summary>
    /// Missing keys default to 1, so on first launch each counter starts at 1. The labels are not
    /// written here and keep their scene text until a pack is bought.
    /// </summary>
    void Start()
    {

        ClockBoostBuy = PlayerPrefs.GetInt("ClockBoostTotal",1);
        LazerBoostBuy = PlayerPrefs.GetInt("LazerBoostTotal",1);
        AutoPlayBoostBuy = PlayerPrefs.GetInt("AutoPlayBoostTotal",1);

    }

    /// <summary>
    /// Adds 5 to each counter, so a fresh save goes from 1 to 6. Each value is saved right after it
    /// changes, so the stored totals and the fields stay in step.
    /// </summary>
    public void BuySmallPack()
    {
                ClockBoostBuy += 5;
                PlayerPrefs.SetInt("ClockBoostTotal", ClockBoostBuy);
                LazerBoostBuy += 5;
                PlayerPrefs.SetInt("LazerBoostTotal", LazerBoostBuy);
                AutoPlayBoostBuy += 5;
                PlayerPrefs.SetInt("AutoPlayBoostTotal", AutoPlayBoostBuy);

                // The label texts come from the updated fields, not from PlayerPrefs.
                ClockBoostNRText.text = ClockBoostBuy.ToString();
                AutoPlayBoostNRText.text = AutoPlayBoostBuy.ToString();
                LazerBoostNRText.text = LazerBoostBuy.ToString();
    }
    /// <summary>
    /// Same steps as the small pack, with 10 per booster.
    /// </summary>
    public void BuyMiniPack()
    {
                ClockBoostBuy += 10;
                PlayerPrefs.SetInt("ClockBoostTotal", ClockBoostBuy);
                LazerBoostBuy += 10;
                PlayerPrefs.SetInt("LazerBoostTotal", LazerBoostBuy);
                AutoPlayBoostBuy += 10;
                PlayerPrefs.SetInt("AutoPlayBoostTotal", AutoPlayBoostBuy);

                ClockBoostNRText.text = ClockBoostBuy.ToString();
                AutoPlayBoostNRText.text = AutoPlayBoostBuy.ToString();
                LazerBoostNRText.text = LazerBoostBuy.ToString();
    }
    /// <summary>
    /// Same steps, with 20 per booster.
    /// </summary>
    public void BuyNormalPack()
    {
                ClockBoostBuy += 20;
                PlayerPrefs.SetInt("ClockBoostTotal", ClockBoostBuy);
                LazerBoostBuy += 20;
                PlayerPrefs.SetInt("LazerBoostTotal", LazerBoostBuy);
                AutoPlayBoostBuy += 20;
                PlayerPrefs.SetInt("AutoPlayBoostTotal", AutoPlayBoostBuy);

                ClockBoostNRText.text = ClockBoostBuy.ToString();
                AutoPlayBoostNRText.text = AutoPlayBoostBuy.ToString();
                LazerBoostNRText.text = LazerBoostBuy.ToString();
    }
    /// <summary>
    /// Same steps, with 55 per booster; a counter at 6 becomes 61.
    /// </summary>
    public void BuyBigPack()
    {
                ClockBoostBuy += 55;
                PlayerPrefs.SetInt("ClockBoostTotal", ClockBoostBuy);
                LazerBoostBuy += 55;
                PlayerPrefs.SetInt("LazerBoostTotal", LazerBoostBuy);
                AutoPlayBoostBuy += 55;
                PlayerPrefs.SetInt("AutoPlayBoostTotal", AutoPlayBoostBuy);

                ClockBoostNRText.text = ClockBoostBuy.ToString();
                AutoPlayBoostNRText.text = AutoPlayBoostBuy.ToString();
                LazerBoostNRText.text = LazerBoostBuy.ToString();
    }

    /// <summary>
    /// Same steps, with 120 per booster, the largest bundle here.
    /// </summary>
    public void BuyGetAllPack()
    {
                ClockBoostBuy += 120;
                PlayerPrefs.SetInt("ClockBoostTotal", ClockBoostBuy);
                LazerBoostBuy += 120;
                PlayerPrefs.SetInt("LazerBoostTotal", LazerBoostBuy);
                AutoPlayBoostBuy += 120;
                PlayerPrefs.SetInt("AutoPlayBoostTotal", AutoPlayBoostBuy);

                ClockBoostNRText.text = ClockBoostBuy.ToString();
                AutoPlayBoostNRText.text = AutoPlayBoostBuy.ToString();
                LazerBoostNRText.text = LazerBoostBuy.ToString();
    }

}
