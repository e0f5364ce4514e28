/*
 * Fires lasers from an energy pool shown on a slider. Energy refills at 2.5 per second up to a cap
 * set by Blackboard.shipModel, and each shot costs 10. Shoot plays one of three sounds chosen by
 * randomAudio, spawns the laser prefab at shootPos and calls Vibration.VibrateL.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShootBullet : MonoBehaviour
{
    public GameObject laser;
    public GameObject bullet;
    public Transform shootPos;
    public float energy;
    public AudioSource aud1;
    public AudioSource aud2;
    public AudioSource aud3;
    public float randomAudio;
    public Slider slider;

    // Start is called before the first frame update
    void Start()
    {
        // Starting energy is also the cap and the slider maximum: 40, 40, 80, 60 and 20 for models
        // 0 to 4. The cosmetic models 5 to 8 and 9 to 10 take the values of ships 1 and 2.
        if (Blackboard.shipModel == 0)
        {
            energy = 40;
        }
        if (Blackboard.shipModel == 1 || (Blackboard.shipModel >= 5 && Blackboard.shipModel <= 8))
        {
            energy = 40;
        }
        if (Blackboard.shipModel == 2 || Blackboard.shipModel == 9 || Blackboard.shipModel == 10)
        {
            energy = 80;
        }
        if (Blackboard.shipModel == 3)
        {
            energy = 60;
        }
        if (Blackboard.shipModel == 4)
        {
            energy = 20;
        }
        slider.maxValue = energy;
    }

    // Update is called once per frame
    void Update()
    {
        // Re-rolled each frame as 0, 1 or 2 by the int overload of Random.Range, so consecutive
        // shots vary their sound.
        randomAudio = Random.Range(0, 3);
        energy += Time.deltaTime * 2.5f;

        // Same caps as in Start; a model outside 0 to 10 matches none of these checks and is not
        // capped.
        if (Blackboard.shipModel == 0 && energy >= 40)
        {
            energy = 40;
        }
        if ((Blackboard.shipModel == 1 || (Blackboard.shipModel >= 5 && Blackboard.shipModel <= 8)) && energy >= 40)
        {
            energy = 40;
        }
        if ((Blackboard.shipModel == 2 || Blackboard.shipModel == 9 || Blackboard.shipModel == 10) && energy >= 80)
        {
            energy = 80;
        }
        if (Blackboard.shipModel == 3 && energy >= 60)
        {
            energy = 60;
        }
        if (Blackboard.shipModel == 4 && energy >= 20)
        {
            energy = 20;
        }

        if (energy <= 0)
        {
            energy = 0;
        }

        slider.value = energy;
    }

    public void Shoot()
    {
        // Needs strictly more than 10. On model 0, a full 40 allows shots at 40, 30 and 20,
        // leaving 10. The next frame's regen already lifts energy above 10, so a fourth shot then
        // leaves it near 0.
        if (energy > 10 && energy <= 100)
        {
            if(randomAudio >= 0 && randomAudio < 1)
            {
                aud1.Play();
            }
            if (randomAudio >= 1 && randomAudio < 2)
            {
                aud2.Play();
            }
            if (randomAudio >= 2 && randomAudio < 3)
            {
                aud3.Play();
            }
            bullet = Instantiate(laser, shootPos.position, laser.transform.rotation);
            energy -= 10;
            Vibration.VibrateL(50);
        }
    }
}
