/*
 * Lets the player see and buy the second zone. Start loads the ownership flag from PlayerPrefs
 * into Blackboard and shows the owned or buy objects to match. BuyLevel2 charges 50000 coins,
 * saves the flag and swaps the same objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyLevels : MonoBehaviour
{
    public GameObject level2Owned;
    public GameObject level2Buy;

    public SaveManager manager;
    // Start is called before the first frame update
    void Start()
    {
        manager = GameObject.Find("MyGameManager").GetComponent<SaveManager>();
        Blackboard.zone2Bought = PlayerPrefs.GetInt("Zone2Bought");
        // A missing key reads as 0, so only a stored 1 counts as owned.
        if (Blackboard.zone2Bought != 1)
        {
            level2Owned.SetActive(false);
        }
        else
        if (Blackboard.zone2Bought == 1)
        {
            level2Owned.SetActive(true);
            level2Buy.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void BuyLevel2()
    {
        if (Blackboard.coins >= 50000)
        {
            Blackboard.coins -= 50000;
            PlayerPrefs.SetInt("Zone2Bought", 1);
            Blackboard.zone2Bought = PlayerPrefs.GetInt("Zone2Bought");
            level2Buy.SetActive(false);
            level2Owned.SetActive(true);
            Vibration.VibrateL(50);
        }
    }
}
