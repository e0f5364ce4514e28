/*
 * Runs a timed credits sequence and then moves to the Options scene. Start hides every credit
 * object and launches the PlayCredits coroutine, which shows one group at a time, hides it, and
 * moves on. Each group gets a one-second blank gap, then stays visible for a fixed time. The whole
 * run takes 108 seconds before the scene change.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CreditsManager : MonoBehaviour
{
    /// <summary>
    /// Each field must be assigned in the Inspector; a missing one throws in Start before the
    /// coroutine starts, so no credits play.
    /// </summary>
    public GameObject gameDes;
    public GameObject gameDes1;
    public GameObject gameProg;
    public GameObject gameProg1;
    public GameObject gameArt;
    public GameObject gameArt1;
    public GameObject gameSound;
    public GameObject gameSound1;
    public GameObject gameMusic;
    public GameObject gameMusic1;
    public GameObject gameMusic2;
    public GameObject gameMusic3;
    public GameObject gameOthers;
    public GameObject gameOthers1;
    public GameObject gameMadeWith;
    public GameObject thanks;

    // Start is called before the first frame update
    void Start()
    {
        // Hiding everything first keeps later groups from showing before their turn; this must
        // come before StartCoroutine.
        gameDes.SetActive(false);
        gameDes1.SetActive(false);
        gameProg.SetActive(false);
        gameProg1.SetActive(false);
        gameArt.SetActive(false);
        gameArt1.SetActive(false);
        gameSound.SetActive(false);
        gameSound1.SetActive(false);
        gameMusic.SetActive(false);
        gameMusic1.SetActive(false);
        gameMusic2.SetActive(false);
        gameMusic3.SetActive(false);
        gameOthers.SetActive(false);
        gameOthers1.SetActive(false);
        gameMadeWith.SetActive(false);
        thanks.SetActive(false);
        // Update is empty, so all timing lives in this coroutine.
        StartCoroutine(PlayCredits());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private IEnumerator PlayCredits(){
        // WaitForSeconds uses scaled time, so setting Time.timeScale to 0 pauses the credits.
        yield return new WaitForSeconds(1);
        gameDes.SetActive(true);
        gameDes1.SetActive(true);
        // Each two-object group stays up for 13 seconds, so each of the first four groups uses 14
        // seconds including its gap.
        yield return new WaitForSeconds(13);
        gameDes.SetActive(false);
        gameDes1.SetActive(false);
        
        yield return new WaitForSeconds(1);
        gameProg.SetActive(true);
        gameProg1.SetActive(true);
        yield return new WaitForSeconds(13);
        gameProg.SetActive(false);
        gameProg1.SetActive(false);

        yield return new WaitForSeconds(1);
        gameArt.SetActive(true);
        gameArt1.SetActive(true);
        yield return new WaitForSeconds(13);
        gameArt.SetActive(false);
        gameArt1.SetActive(false);
        
        yield return new WaitForSeconds(1);
        gameSound.SetActive(true);
        gameSound1.SetActive(true);
        yield return new WaitForSeconds(13);
        gameSound.SetActive(false);
        gameSound1.SetActive(false);
        
        yield return new WaitForSeconds(1);
        // The music group has four objects and a longer 15-second hold.
        gameMusic.SetActive(true);
        gameMusic1.SetActive(true);
        gameMusic2.SetActive(true);
        gameMusic3.SetActive(true);
        yield return new WaitForSeconds(15);
        gameMusic.SetActive(false);
        gameMusic1.SetActive(false);
        gameMusic2.SetActive(false);
        gameMusic3.SetActive(false);

        yield return new WaitForSeconds(1);
        gameOthers.SetActive(true);
        gameOthers1.SetActive(true);
        yield return new WaitForSeconds(10);
        gameOthers.SetActive(false);
        gameOthers1.SetActive(false);

        yield return new WaitForSeconds(1);
        gameMadeWith.SetActive(true);
        yield return new WaitForSeconds(12);
        gameMadeWith.SetActive(false);

        yield return new WaitForSeconds(1);
        thanks.SetActive(true);
        yield return new WaitForSeconds(10);
        thanks.SetActive(false);

        yield return new WaitForSeconds(1);
        // LoadScene by name only works if "Options" is in the build's scene list.
        SceneManager.LoadScene("Options");
    }
}
