/*
 * Makes an object deadly to the ship. On contact with the object found as Ship, it enables one of
 * the ship's three death sounds chosen by the ship's randomAudio, shows the ship's particles and
 * saves coins to PlayerPrefs. It then zeroes hspeed and vspeed and sets isDead, which StartRun
 * polls before loading the game over scene. Unlike GameOverHR, it does nothing when hit by lasers.
 */
using UnityEngine;

public class LasersGO : MonoBehaviour
{
    // Start is called before the first frame update
    public GameObject hikari;

    void Start()
    {
        hikari = GameObject.Find("Ship");
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnCollisionEnter2D(Collision2D coli)
    {
        if (coli.gameObject == hikari)
        {
            if(hikari.GetComponent<HikariMov>().randomAudio >= 0 && hikari.GetComponent<HikariMov>().randomAudio < 1)
            {
                hikari.GetComponent<HikariMov>().aud1.enabled = true;
            }
            if(hikari.GetComponent<HikariMov>().randomAudio >= 1 && hikari.GetComponent<HikariMov>().randomAudio < 2)
            {
                hikari.GetComponent<HikariMov>().aud2.enabled = true;
            }
            if(hikari.GetComponent<HikariMov>().randomAudio >= 2 && hikari.GetComponent<HikariMov>().randomAudio < 3)
            {
                hikari.GetComponent<HikariMov>().aud3.enabled = true;
            }
            hikari.GetComponent<HikariMov>().myPartics.SetActive(true);
            PlayerPrefs.SetInt("Coins", Blackboard.coins);
            hikari.GetComponent<HikariMov>().hspeed = 0;
            hikari.GetComponent<HikariMov>().vspeed = 0;
            hikari.GetComponent<HikariMov>().isDead = true;
        }
    }
}
