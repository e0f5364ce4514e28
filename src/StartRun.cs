/*
 * Runs one session of the runner. Start hides the ship, platforms, joystick and pause menu and
 * replaces the persistent score keeper; BeginGame reveals them and starts counting. While the game
 * runs, Update advances distance through CountDistance, which also raises the ship's hspeed with
 * distance. Update shows distance and coins, and once HikariMov.isDead is set it loads
 * gameOverScene after half a second. Pause and Resume freeze and restore the game through
 * Time.timeScale and swap the joystick for the pause menu; Exit returns to the Minigames scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class StartRun : MonoBehaviour
{
    public GameObject hikari;
    public GameObject platGen;
    public GameObject joy;
    public GameObject plat1;
    public GameObject plat2;
    public GameObject plat3;
    public GameObject img;
    public GameObject txt1;
    public GameObject txt2;
    public GameObject pauseButton;
    public bool pause;
    public GameObject resumeButton;
    public GameObject exitButton;
    public GameObject fondo1;
    public GameObject fondo2;
    public float Score;
    public Text scoreTxt;
    /// <summary>
    /// Frames counted since Score last grew; reset to 0 on every 10 m step.
    /// </summary>
    float cont;
    public float Coins;
    public Text coinsTxt;
    public GameObject keeps;
    public GameObject scoreKeeper;
    /// <summary>
    /// Gates CountDistance, so no distance builds up before BeginGame.
    /// </summary>
    bool gameBegan;
    AudioSource aud;
    
    public string gameOverScene;
    // Start is called before the first frame update
    void Start()
    {
        hikari.SetActive(false);
        platGen.SetActive(false);
        joy.SetActive(false);
        plat1.SetActive(false);
        plat2.SetActive(false);
        plat3.SetActive(false);
        resumeButton.SetActive(false);
        exitButton.SetActive(false);
        fondo1.SetActive(false);
        fondo2.SetActive(false);
        pause = false;
        // Time.timeScale is global and persists across scene loads, so the run never starts frozen
        // by a value left over from another scene.
        Time.timeScale = 1;
        cont = 0;
        gameBegan = false;

        // Instantiated objects get a (Clone) suffix, so this finds the keeper kept alive by
        // DontDestroyOnLoad from an earlier run. It is replaced with a fresh one, so keepers from
        // earlier runs do not accumulate.
        keeps = GameObject.Find("ScoreKeeper(Clone)");
        Destroy(keeps);
        Instantiate(scoreKeeper);

        // GetComponent works on the inactive ship, so its starting speed is set before BeginGame
        // activates it.
        hikari.GetComponent<HikariMov>().hspeed = 1.5f;

        aud = GetComponent<AudioSource>();
        aud.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (gameBegan)
        {
            CountDistance();
        }

        // Score is a whole multiple of 10, so the label reads, for example, 250m.
        scoreTxt.text = Score + "m";
        coinsTxt.text = Coins.ToString();

        // Checked every frame, so a coroutine starts on each frame that isDead stays true; the
        // first to finish after 0.5 s loads the scene.
        if (hikari.GetComponent<HikariMov>().isDead)
        {
            StartCoroutine(WaitForPlayerToDie());
        }
    }

    public void BeginGame()
    {
        // Activating the ship lets its HikariMov Start run, which picks its sounds and tuning from
        // Blackboard.shipModel.
        hikari.SetActive(true);
        platGen.SetActive(true);
        joy.SetActive(true);
        plat1.SetActive(true);
        plat2.SetActive(true);
        plat3.SetActive(true);
        img.SetActive(false);
        txt1.SetActive(false);
        txt2.SetActive(false);
        gameBegan = true;
        aud.enabled = true;
        Vibration.VibrateL(50);
    }

    /// <summary>
    /// Counts frames, not seconds. Every 250 m band adds 0.25 to hspeed and needs 2 fewer frames
    /// per 10 m, from 60 frames at 1.5 down to 22 frames at 6.25. At 60 fps the first band runs at
    /// 10 m per second. The last band, from 4750 m, has no end: hspeed stays 6.25.
    /// </summary>
    void CountDistance()
    {
        // Update keeps running while Time.timeScale is 0, so counting must be stopped by this flag
        // rather than by the pause itself.
        if (pause)
        {
            pauseButton.GetComponent<Image>().enabled = false;
        }
        if (!pause)
        {
            pauseButton.GetComponent<Image>().enabled = true;
            // Each band compares with ==, and the count never overshoots because bands change only
            // at a 10 m step, exactly when cont is reset to 0. At 240 m, cont reaches 60, Score
            // becomes 250 and cont 0, and the 250 m band then counts to 58.
            cont += 1;
            // The first 250 m take 25 steps of 60 frames, 1500 frames in all, or 25 s at 60 fps.
            if (Score < 250)
            {
                hikari.GetComponent<HikariMov>().hspeed = 1.5f;
                if (cont == 60)
                {
                    Score += 10;
                    cont = 0;
                }
            }
            // Right after a step, the new Score also matches the next band's check in the same
            // frame, so hspeed switches on the frame the boundary is crossed.
            if (Score >= 250 && Score < 500)
            {
                hikari.GetComponent<HikariMov>().hspeed = 1.75f;
                if (cont == 58)
                {
                    Score += 10;
                    cont = 0;
                }
            }
            if (Score >= 500 && Score < 750)
            {
                hikari.GetComponent<HikariMov>().hspeed = 2f;
                if (cont == 56)
                {
                    Score += 10;
                    cont = 0;
                }
            }
            if (Score >= 750 && Score < 1000)
            {
                hikari.GetComponent<HikariMov>().hspeed = 2.25f;
                if (cont == 54)
                {
                    Score += 10;
                    cont = 0;
                }
            }
            if (Score >= 1000 && Score < 1250)
            {
                hikari.GetComponent<HikariMov>().hspeed = 2.5f;
                if (cont == 52)
                {
                    Score += 10;
                    cont = 0;
                }
            }
            if (Score >= 1250 && Score < 1500)
            {
                hikari.GetComponent<HikariMov>().hspeed = 2.75f;
                if (cont == 50)
                {
                    Score += 10;
                    cont = 0;
                }
            }
            if (Score >= 1500 && Score < 1750)
            {
                hikari.GetComponent<HikariMov>().hspeed = 3;
                if (cont == 48)
                {
                    Score += 10;
                    cont = 0;
                }
            }
            if (Score >= 1750 && Score < 2000)
            {
                hikari.GetComponent<HikariMov>().hspeed = 3.25f;
                if (cont == 46)
                {
                    Score += 10;
                    cont = 0;
                }
            }
            if (Score >= 2000 && Score < 2250)
            {
                hikari.GetComponent<HikariMov>().hspeed = 3.5f;
                if (cont == 44)
                {
                    Score += 10;
                    cont = 0;
                }
            }
            if (Score >= 2250 && Score < 2500)
            {
                hikari.GetComponent<HikariMov>().hspeed = 3.75f;
                if (cont == 42)
                {
                    Score += 10;
                    cont = 0;
                }
            }
            if (Score >= 2500 && Score < 2750)
            {
                hikari.GetComponent<HikariMov>().hspeed = 4;
                if (cont == 40)
                {
                    Score += 10;
                    cont = 0;
                }
            }
            if (Score >= 2750 && Score < 3000)
            {
                hikari.GetComponent<HikariMov>().hspeed = 4.25f;
                if (cont == 38)
                {
                    Score += 10;
                    cont = 0;
                }
            }
            if (Score >= 3000 && Score < 3250)
            {
                hikari.GetComponent<HikariMov>().hspeed = 4.5f;
                if (cont == 36)
                {
                    Score += 10;
                    cont = 0;
                }
            }
            if (Score >= 3250 && Score < 3500)
            {
                hikari.GetComponent<HikariMov>().hspeed = 4.75f;
                if (cont == 34)
                {
                    Score += 10;
                    cont = 0;
                }
            }
            if (Score >= 3500 && Score < 3750)
            {
                hikari.GetComponent<HikariMov>().hspeed = 5;
                if (cont == 32)
                {
                    Score += 10;
                    cont = 0;
                }
            }
            if (Score >= 3750 && Score < 4000)
            {
                hikari.GetComponent<HikariMov>().hspeed = 5.25f;
                if (cont == 30)
                {
                    Score += 10;
                    cont = 0;
                }
            }
            if (Score >= 4000 && Score < 4250)
            {
                hikari.GetComponent<HikariMov>().hspeed = 5.5f;
                if (cont == 28)
                {
                    Score += 10;
                    cont = 0;
                }
            }
            if (Score >= 4250 && Score < 4500)
            {
                hikari.GetComponent<HikariMov>().hspeed = 5.75f;
                if (cont == 26)
                {
                    Score += 10;
                    cont = 0;
                }
            }
            if (Score >= 4500 && Score < 4750)
            {
                hikari.GetComponent<HikariMov>().hspeed = 6;
                if (cont == 24)
                {
                    Score += 10;
                    cont = 0;
                }
            }
            if (Score >= 4750)
            {
                hikari.GetComponent<HikariMov>().hspeed = 6.25f;
                if (cont == 22)
                {
                    Score += 10;
                    cont = 0;
                }
            }
        }
    }

    public void Pause()
    {
        // Time.timeScale 0 stops physics and scaled time, so both the ship and the WaitForSeconds
        // in the death coroutine halt until Resume.
        Time.timeScale = 0f;
        pause = true;
        joy.SetActive(false);
        resumeButton.SetActive(true);
        exitButton.SetActive(true);
        fondo1.SetActive(true);
        fondo2.SetActive(true);
        Vibration.VibrateL(50);
    }

    public void Resume()
    {
        Time.timeScale = 1f;
        pause = false;
        joy.SetActive(true);
        resumeButton.SetActive(false);
        exitButton.SetActive(false);
        fondo1.SetActive(false);
        fondo2.SetActive(false);
        Vibration.VibrateL(50);
    }

    public void Exit()
    {
        // Restored before leaving, because timeScale would otherwise stay 0 in the Minigames
        // scene.
        Time.timeScale = 1f;
        SceneManager.LoadScene("Minigames");
        // LoadScene takes effect after this frame, so the vibration still runs.
        Vibration.VibrateL(50);
    }

    IEnumerator WaitForPlayerToDie()
    {
        // The death sound and particles enabled on collision play for 0.5 s of scaled time before
        // the scene changes.
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene(gameOverScene);
    }
}
