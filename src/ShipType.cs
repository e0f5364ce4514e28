/*
 * Each frame, sets this object's sprite from the SaveManager on the object named MyGameManager,
 * according to Blackboard.shipModel.
 */
using UnityEngine;

public class ShipType : MonoBehaviour
{

    public SpriteRenderer spr;

    public SaveManager manager;

    void Start()
    {
        spr = GetComponent<SpriteRenderer>();

        manager = GameObject.Find("MyGameManager").GetComponent<SaveManager>();
    }

    void Update()
    {
        // Only models 0 to 4 are handled here. For 5 to 10 the sprite keeps whatever was last
        // assigned.
        if (Blackboard.shipModel == 0)
        {
            spr.sprite = manager.ship1;
        }

        if (Blackboard.shipModel == 1)
        {
            spr.sprite = manager.ship1;
        }

        if (Blackboard.shipModel == 2)
        {
            spr.sprite = manager.ship2;
        }

        if (Blackboard.shipModel == 3)
        {
            spr.sprite = manager.ship3;
        }

        if (Blackboard.shipModel == 4)
        {
            spr.sprite = manager.ship4;
        }
    }
}
