/*
 * Keeps a prompt counter in PlayerPrefs and shows the rating panel on loads where the stored count
 * is 3, 7 or 15.
 */
using UnityEngine;

public class Rate : MonoBehaviour
{

    public int Rating;
    public GameObject RatingUI;
    void Start()
    {
        Rating = PlayerPrefs.GetInt("Rating", 0);

        if (Rating == 3)
        {
            RatingUI.SetActive(true);
        }
        else if (Rating == 7)
        {
            RatingUI.SetActive(true);
        }
        else if (Rating == 15)
        {
            RatingUI.SetActive(true);
        }
    }

    public void RatingButton()
    {
        Rating++;

        // The cap of 20 matches no trigger value, so reaching 20 ends the prompts. RatingNo
        // increments without this cap.
        if (Rating >= 20)
        {
            Rating = 20;
        }

        PlayerPrefs.SetInt("Rating", Rating);

    }

    public void RatingYes()
    {

        // Setting the counter to 20 stops future prompts before the store page opens.
        Rating = 20;
        PlayerPrefs.SetInt("Rating", Rating);

        RatingUI.SetActive(false);

        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.colordrop");
    }

    public void RatingNo()
    {

        Rating++;
        PlayerPrefs.SetInt("Rating", Rating);

        RatingUI.SetActive(false);

    }


}
