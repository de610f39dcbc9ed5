/*
 * Mirrors the blue catcher for green. A "Green"-tagged hit adds score, level and ball count and
 * shows the particle. A yellow, red or blue hit resets the bonus and lowers health. Every tagged
 * hit is destroyed.
 */
using UnityEngine;

public class Green : MonoBehaviour
{
    public Score score;

    public GameObject Particle;

    public AudioSource MatchColor;
    public AudioSource WrongColor;
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Green")
        {
            score.CountScore();
            score.IncreaseScore();
            score.IncreaseLevel();
            score.TotalBallsCount();
            // This script only switches the particle on, never off, so after the first match it
            // stays active as far as this code is concerned.
            Particle.SetActive(true);
            MatchColor.Play();
            Destroy(collision.gameObject);

        }

        if (collision.gameObject.tag == "Yellow")
        {

            score.ResetBonus();
            score.DecreaseHealth();
            WrongColor.Play();
            Destroy(collision.gameObject);
        }

        if (collision.gameObject.tag == "Red")
        {

            score.ResetBonus();
            score.DecreaseHealth();
            WrongColor.Play();
            Destroy(collision.gameObject);
        }

        if (collision.gameObject.tag == "Blue")
        {

            score.ResetBonus();
            score.DecreaseHealth();
            WrongColor.Play();
            Destroy(collision.gameObject);
        }
    }
}
