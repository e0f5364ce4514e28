/*
 * Handles an asteroid's two kinds of contact. Each frame Update snapshots every object tagged
 * Laser into bullet, and OnCollisionEnter2D checks the other collider against that snapshot.
 * Touching the object found as Ship at Start puts the ship into its death state through its
 * HikariMov fields, which StartRun polls. A laser hit counts the asteroid, plays its sound and
 * removes it after a short delay.
 */
using UnityEngine;

/// <summary>
/// Asteroid: ends the run when it touches the ship. A hit from any laser found last frame counts
/// it, plays a sound and removes it.
/// </summary>
public class GameOverHR : MonoBehaviour
{
    // Start is called before the first frame update
    public GameObject hikari;
    public GameObject[] bullet;
    public GameObject particles;
    public GameObject aud1;
    public GameObject aud2;
    public GameObject aud3;
    /// <summary>
    /// Random.Range with int bounds returns 0, 1 or 2, so exactly one of the three range checks
    /// below matches. The value is picked once in Start, so each asteroid keeps one explosion
    /// sound.
    /// </summary>
    public float randomAudio;

    void Start()
    {
        hikari = GameObject.Find("Ship");
        randomAudio = Random.Range(0, 3);
        aud1 = GameObject.Find("Explosion");
        aud2 = GameObject.Find("Explosion2");
        aud3 = GameObject.Find("Explosion3");

        // Hidden until a laser hit shows it during the 0.6 s before the asteroid is destroyed.
        particles.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        bullet = GameObject.FindGameObjectsWithTag("Laser");
    }

    private void OnCollisionEnter2D(Collision2D coli)
    {
        if (coli.gameObject == hikari)
        {
            // Chooses by the ship's randomAudio, not this asteroid's, so LasersGO and this class
            // enable the same death sound for a given ship.
            if(hikari.GetComponent<HikariMov>().randomAudio >= 0 && hikari.GetComponent<HikariMov>().randomAudio < 1)
            {
                hikari.GetComponent<HikariMov>().aud1.enabled = true;
            }
            if (hikari.GetComponent<HikariMov>().randomAudio >= 1 && hikari.GetComponent<HikariMov>().randomAudio < 2)
            {
                hikari.GetComponent<HikariMov>().aud2.enabled = true;
            }
            if (hikari.GetComponent<HikariMov>().randomAudio >= 2 && hikari.GetComponent<HikariMov>().randomAudio < 3)
            {
                hikari.GetComponent<HikariMov>().aud3.enabled = true;
            }
            hikari.GetComponent<HikariMov>().myPartics.SetActive(true);
            // Coins are written to PlayerPrefs at the moment of death.
            PlayerPrefs.SetInt("Coins", Blackboard.coins);
            hikari.GetComponent<HikariMov>().hspeed = 0;
            hikari.GetComponent<HikariMov>().vspeed = 0;
            hikari.GetComponent<HikariMov>().isDead = true;
        }

        if(System.Array.IndexOf(bullet, coli.gameObject) >= 0)
        {
            Blackboard.asteroidsDestroyed += 1;
            PlayerPrefs.SetInt("AsteroidsDestroyed", Blackboard.asteroidsDestroyed);
            if(randomAudio >= 0 && randomAudio < 1)
            {
                aud1.GetComponent<AudioSource>().Play();
            }
            if (randomAudio >= 1 && randomAudio < 2)
            {
                aud2.GetComponent<AudioSource>().Play();
            }
            if (randomAudio >= 2 && randomAudio < 3)
            {
                aud3.GetComponent<AudioSource>().Play();
            }
            Destroy(coli.gameObject);
            // Hiding the sprite and disabling the collider during the 0.6 s before destruction
            // stop a second laser or the ship from hitting an asteroid that is no longer visible.
            GetComponent<SpriteRenderer>().enabled = false;
            GetComponent<CircleCollider2D>().enabled = false;
            particles.SetActive(true);
            Destroy(this.gameObject, 0.6f);
        }
    }
}
