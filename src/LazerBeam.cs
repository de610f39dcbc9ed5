/*
 * Any of the four colored tags counts as a match here. A hit calls the laser booster and the
 * scoring steps on Score, destroys the object and shows that color's particle.
 */
using UnityEngine;

public class LazerBeam : MonoBehaviour
{

    public Score score;

    public GameObject GreenParticle;
    public GameObject YellowParticle;
    public GameObject RedParticle;
    public GameObject BlueParticle;
    public AudioSource MatchColor;

    void OnCollisionEnter2D(Collision2D collision)
    {

        // No branch calls ResetBonus or DecreaseHealth, so hits on this collider never cost
        // health. Unlike the single-color catchers, these branches also do not call CountScore.
        if (collision.gameObject.tag == "Green")
        {
            score.LazerBoosterActivate();
            score.IncreaseScore();
            score.IncreaseLevel();
            score.TotalBallsCount();
            // The object is destroyed before the particle is activated. The particle is a separate
            // object, so showing it does not depend on the destroyed one.
            Destroy(collision.gameObject);
            GreenParticle.SetActive(true);
            MatchColor.Play();
        }

        if (collision.gameObject.tag == "Yellow")
        {
            score.LazerBoosterActivate();
            score.IncreaseScore();
            score.IncreaseLevel();
            score.TotalBallsCount();
            Destroy(collision.gameObject);
            YellowParticle.SetActive(true);
            MatchColor.Play();
        }

        if (collision.gameObject.tag == "Red")
        {
            score.LazerBoosterActivate();
            score.IncreaseScore();
            score.IncreaseLevel();
            score.TotalBallsCount();
            Destroy(collision.gameObject);
            RedParticle.SetActive(true);
            MatchColor.Play();
        }

        if (collision.gameObject.tag == "Blue")
        {
            score.LazerBoosterActivate();
            score.IncreaseScore();
            score.IncreaseLevel();
            score.TotalBallsCount();
            Destroy(collision.gameObject);
            BlueParticle.SetActive(true);
            MatchColor.Play();
        }

    }

}
