/*
 * Reacts to falling objects hitting this blue catcher. A "Blue"-tagged hit scores through the
 * shared Score object. A green, red or yellow hit resets the bonus and costs health. Every tagged
 * hit is destroyed and plays a sound.
 */
using UnityEngine;

public class Blue : MonoBehaviour
{
    public Score score;

    public GameObject Particle;
    public AudioSource MatchColor;
    public AudioSource WrongColor;

    void OnCollisionEnter2D(Collision2D collision)
    {
        // Tag comparison is exact, so objects with any other tag, or none, pass through all four
        // checks untouched.
        if (collision.gameObject.tag == "Blue")
        {
            score.CountScore();
            score.IncreaseScore();
            score.IncreaseLevel();
            score.TotalBallsCount();
            Particle.SetActive(true);
            MatchColor.Play();
            Destroy(collision.gameObject);

        }
        if (collision.gameObject.tag == "Green")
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

        if (collision.gameObject.tag == "Yellow")
        {

            score.ResetBonus();
            score.DecreaseHealth();
            WrongColor.Play();
            Destroy(collision.gameObject);
        }
    }
}
