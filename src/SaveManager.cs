/*
 * Keeps a single scene-persistent game manager that connects saved preferences, the shared
 * Blackboard and the current ship sprite. Awake makes the first instance survive scene loads,
 * destroys any later duplicate, and copies saved coins, ship model and asteroid count from
 * PlayerPrefs into Blackboard. Every frame, Update copies those Blackboard counters into its own
 * fields, looks up the score keeper clone, and turns Blackboard.shipModel into currentShip while
 * writing the model back to PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;


public class SaveManager : MonoBehaviour
{

    public SaveState state;
    public static SaveManager savemanager;
    public GameObject keeper;
    public float earnedCoins;
    public float currentCoins;


    public float asteroidsBroken;



    public Sprite ship1;
    public Sprite ship2;
    public Sprite ship3;
    public Sprite ship4;

    public Sprite cosShip1_01;
    public Sprite cosShip1_02;
    public Sprite cosShip1_03;
    public Sprite cosShip1_04;
    public Sprite cosShip2_01;
    public Sprite cosShip2_02;

    public Sprite currentShip;


    public void Awake()
    {
        if (savemanager == null)
        {
            DontDestroyOnLoad(gameObject);
            savemanager = this;
        }
        else if (savemanager != this)
        {
            Destroy(gameObject);
        }
        // PlayerPrefs.GetInt returns 0 for a key that was never saved, so a first run starts with
        // zero coins and model 0.
        Blackboard.coins = PlayerPrefs.GetInt("Coins");
        Blackboard.shipModel = PlayerPrefs.GetInt("ShipModel");
        Blackboard.asteroidsDestroyed = PlayerPrefs.GetInt("AsteroidsDestroyed");
    }

    void Update()
    {
        asteroidsBroken = Blackboard.asteroidsDestroyed;
        // Looked up by name every frame, so keeper is null in scenes without a ScoreKeeper clone.
        keeper = GameObject.Find("ScoreKeeper(Clone)");
        earnedCoins = Blackboard.coins;

        // Model 0, the unsaved default, shows ship1 and stores 1. The saved value becomes 1 while
        // Blackboard.shipModel itself stays 0 until the next load.
        if (Blackboard.shipModel == 0)
        {
            currentShip = ship1;
            PlayerPrefs.SetInt("ShipModel", 1);
        }
        if (Blackboard.shipModel == 1)
        {
            currentShip = ship1;
            PlayerPrefs.SetInt("ShipModel", 1);
        }
        if (Blackboard.shipModel == 2)
        {
            currentShip = ship2;
            PlayerPrefs.SetInt("ShipModel", 2);
        }
        if (Blackboard.shipModel == 3)
        {
            currentShip = ship3;
            PlayerPrefs.SetInt("ShipModel", 3);
        }
        if (Blackboard.shipModel == 4)
        {
            currentShip = ship4;
            PlayerPrefs.SetInt("ShipModel", 4);
        }


        // Models 5 to 10 select cosmetic sprites. A value below 0 or above 10 matches no branch,
        // so currentShip keeps its last sprite and nothing is saved.
        if (Blackboard.shipModel == 5)
        {
            currentShip = cosShip1_01;
            PlayerPrefs.SetInt("ShipModel", 5);
        }

        if (Blackboard.shipModel == 6)
        {
            currentShip = cosShip1_02;
            PlayerPrefs.SetInt("ShipModel", 6);
        }

        if (Blackboard.shipModel == 7)
        {
            currentShip = cosShip1_03;
            PlayerPrefs.SetInt("ShipModel", 7);
        }

        if (Blackboard.shipModel == 8)
        {
            currentShip = cosShip1_04;
            PlayerPrefs.SetInt("ShipModel", 8);
        }

        if (Blackboard.shipModel == 9)
        {
            currentShip = cosShip2_01;
            PlayerPrefs.SetInt("ShipModel", 9);
        }

        if (Blackboard.shipModel == 10)
        {
            currentShip = cosShip2_02;
            PlayerPrefs.SetInt("ShipModel", 10);
        }

    }
}
