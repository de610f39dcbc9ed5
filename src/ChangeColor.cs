/*
 * Switches the active color when a tagged object enters this trigger. The square and button of the
 * touched color are shown and the other three pairs are hidden. Then the auto-play booster on
 * Score is activated and its sound is played.
 */
using UnityEngine;

public class ChangeColor : MonoBehaviour
{
    public Score score;

    public GameObject GreenSquare;
    public GameObject GreenButton;
    public GameObject YellowSquare;
    public GameObject YellowButton;
    public GameObject RedSquare;
    public GameObject RedButton;
    public GameObject BlueSquare;
    public GameObject BlueButton;

    public AudioSource AutoPlaySound;

    /// <summary>
    /// Start is empty, so the color shown at first depends on which objects are active in the
    /// scene.
    /// </summary>
    void Start()
    {
      
    }


    /// <summary>
    /// A trigger entry does not destroy the entering object, so it stays in the scene. Untagged or
    /// other-tagged objects change nothing.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {

        if (other.gameObject.tag == "Green")
        {
            // Each branch sets all eight objects explicitly, so exactly one color pair is left
            // visible whatever was active before.
            GreenSquare.SetActive(true);
            GreenButton.SetActive(true);
            YellowSquare.SetActive(false);
            YellowButton.SetActive(false);
            RedSquare.SetActive(false);
            RedButton.SetActive(false);
            BlueSquare.SetActive(false);
            BlueButton.SetActive(false);
            // AutoPlayBoosterActivate runs once per matching entry, so four quick entries call it
            // four times.
            score.AutoPlayBoosterActivate();
            AutoPlaySound.Play();
        }

        if (other.gameObject.tag == "Yellow")
        {
            GreenSquare.SetActive(false);
            GreenButton.SetActive(false);
            YellowSquare.SetActive(true);
            YellowButton.SetActive(true);
            RedSquare.SetActive(false);
            RedButton.SetActive(false);
            BlueSquare.SetActive(false);
            BlueButton.SetActive(false);
            score.AutoPlayBoosterActivate();
            AutoPlaySound.Play();
        }

        if (other.gameObject.tag == "Red")
        {
            GreenSquare.SetActive(false);
            GreenButton.SetActive(false);
            YellowSquare.SetActive(false);
            YellowButton.SetActive(false);
            RedSquare.SetActive(true);
            RedButton.SetActive(true);
            BlueSquare.SetActive(false);
            BlueButton.SetActive(false);
            score.AutoPlayBoosterActivate();
            AutoPlaySound.Play();

        }

        if (other.gameObject.tag == "Blue")
        {
            GreenSquare.SetActive(false);
            GreenButton.SetActive(false);
            YellowSquare.SetActive(false);
            YellowButton.SetActive(false);
            RedSquare.SetActive(false);
            RedButton.SetActive(false);
            BlueSquare.SetActive(true);
            BlueButton.SetActive(true);
            score.AutoPlayBoosterActivate();
            AutoPlaySound.Play();
        }
    }
}
