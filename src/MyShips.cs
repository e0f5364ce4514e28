/*
 * Drives the ship selection screen for four ships, each with an owned object and a check mark,
 * plus buy objects for ships 2 to 4. Start loads the bought flags from PlayerPrefs into Blackboard
 * and shows the check mark for the model stored in Blackboard.shipModel. The GetShip methods
 * switch the selected model. The BuyShip methods charge coins, save a bought flag, make that ship
 * the model and swap its buy object for its owned object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MyShips : MonoBehaviour
{
    /// <summary>
    /// Ship 1 has no buy object among these fields, while ships 2 to 4 each have one in the line
    /// below.
    /// </summary>
    public GameObject ship1owned, ship2owned, ship3owned, ship4owned;
    public GameObject checked1, checked2, checked3, checked4;
    public GameObject ship2buy, ship3buy, ship4buy;
    public GameObject ship1_01owned, ship1_02owned, ship1_03owned, ship1_04owned;
    public GameObject checked1_01, checked1_02, checked1_03, checked1_04;
    public GameObject ship1_02buy, ship1_03buy, ship1_04buy;
    public SaveManager manager;
    // Start is called before the first frame update
    void Start()
    {
        manager = GameObject.Find("MyGameManager").GetComponent<SaveManager>();
        Blackboard.ship2Bought = PlayerPrefs.GetInt("Ship2Bought");
        Blackboard.ship3Bought = PlayerPrefs.GetInt("Ship3Bought");
        Blackboard.ship4Bought = PlayerPrefs.GetInt("Ship4Bought");
        // Only models 1 to 4 are matched, and each branch turns on one check mark and turns off
        // the other three. For example, model 3 shows only checked3. Any other value leaves the
        // check marks as they were set in the scene.
        if (Blackboard.shipModel == 1)
        {
            checked1.SetActive(true);
            checked2.SetActive(false);
            checked3.SetActive(false);
            checked4.SetActive(false);
        }
        if (Blackboard.shipModel == 2)
        {
            checked1.SetActive(false);
            checked2.SetActive(true);
            checked3.SetActive(false);
            checked4.SetActive(false);
        }
        if (Blackboard.shipModel == 3)
        {
            checked1.SetActive(false);
            checked2.SetActive(false);
            checked3.SetActive(true);
            checked4.SetActive(false);
        }
        if (Blackboard.shipModel == 4)
        {
            checked1.SetActive(false);
            checked2.SetActive(false);
            checked3.SetActive(false);
            checked4.SetActive(true);
        }
        // Only a stored 1 counts as bought, and a missing key reads as 0. Otherwise the owned
        // object is hidden and the buy object keeps its scene state.
        if (Blackboard.ship2Bought != 1)
        {
            ship2owned.SetActive(false);
        }
        else
        if (Blackboard.ship2Bought == 1)
        {
            ship2buy.SetActive(false);
            ship2owned.SetActive(true);
        }
        if (Blackboard.ship3Bought != 1)
        {
            ship3owned.SetActive(false);
        }
        else
        if (Blackboard.ship3Bought == 1)
        {
            ship3buy.SetActive(false);
            ship3owned.SetActive(true);
        }
        if (Blackboard.ship4Bought != 1)
        {
            ship4owned.SetActive(false);
        }
        else
        if (Blackboard.ship4Bought == 1)
        {
            ship4buy.SetActive(false);
            ship4owned.SetActive(true);
        }
    }

    public void Ship1Menu()
    {
    }
    /// <summary>
    /// Sets the shared model number and shows only the first check mark. No ownership check is made
    /// here.
    /// </summary>
    public void GetShip1()
    {
        Blackboard.shipModel = 1;
        checked1.SetActive(true);
        checked2.SetActive(false);
        checked3.SetActive(false);
        checked4.SetActive(false);
        Vibration.VibrateL(50);
    }
    public void GetShip2()
    {
        Blackboard.shipModel = 2;
        checked1.SetActive(false);
        checked2.SetActive(true);
        checked3.SetActive(false);
        checked4.SetActive(false);
        Vibration.VibrateL(50);
    }
    public void GetShip3()
    {
        Blackboard.shipModel = 3;
        checked1.SetActive(false);
        checked2.SetActive(false);
        checked3.SetActive(true);
        checked4.SetActive(false);
        Vibration.VibrateL(50);
    }
    public void GetShip4()
    {
        Blackboard.shipModel = 4;
        checked1.SetActive(false);
        checked2.SetActive(false);
        checked3.SetActive(false);
        checked4.SetActive(true);
        Vibration.VibrateL(50);
    }
    /// <summary>
    /// The prices are 1500 for ship 2, 12000 for ship 3 and 6000 for ship 4. With 2000 coins, this
    /// leaves 500 and makes ship 2 the current model.
    /// </summary>
    public void BuyShip2()
    {
        if (Blackboard.coins >= 1500)
        {
            Blackboard.coins -= 1500;
            // The flag is written and then read back, so Blackboard matches what Start would load.
            PlayerPrefs.SetInt("Ship2Bought", 1);
            Blackboard.ship2Bought = PlayerPrefs.GetInt("Ship2Bought");
            Blackboard.shipModel = 2;
            ship2buy.SetActive(false);
            ship2owned.SetActive(true);
            Vibration.VibrateL(50);
        }
    }
    public void BuyShip3()
    {
        if (Blackboard.coins >= 12000)
        {
            Blackboard.coins -= 12000;
            PlayerPrefs.SetInt("Ship3Bought", 1);
            Blackboard.ship3Bought = PlayerPrefs.GetInt("Ship3Bought");
            Blackboard.shipModel = 3;
            ship3buy.SetActive(false);
            ship3owned.SetActive(true);
            Vibration.VibrateL(50);
        }
    }
    public void BuyShip4()
    {
        // With fewer than 6000 coins, the call does nothing.
        if (Blackboard.coins >= 6000)
        {
            Blackboard.coins -= 6000;
            PlayerPrefs.SetInt("Ship4Bought", 1);
            Blackboard.ship4Bought = PlayerPrefs.GetInt("Ship4Bought");
            Blackboard.shipModel = 4;
            ship4buy.SetActive(false);
            ship4owned.SetActive(true);
            Vibration.VibrateL(50);
        }
    }
}
