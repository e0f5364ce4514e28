/*
 * Freezes and releases the top-down player for an attack. Attack sets the animator flags, zeroes
 * PlayerMovement.speed and raises attacked. PlayerMovement checks attacked to skip its per-frame
 * speed reset and to zero velocity in MoveH and MoveV. EndAttack restores speed 1.25 and
 * multiplier 1.
 */
using UnityEngine;

public class PlayerCombat : MonoBehaviour
{
    public Animator anim;
    PlayerMovement movement;
    public Rigidbody2D rb;
    public bool attacked;

    // Start is called before the first frame update
    void Start()
    {
        movement = GetComponent<PlayerMovement>();
        anim = GetComponent<Animator>();
        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Attack()
    {
        anim.SetBool("AttackedStill", true);
        anim.SetBool("Stopped", true);
        movement.speed = 0;
        attacked = true;
    }

    public void EndAttack()
    {
        anim.SetBool("AttackedStill", false);
        movement.multiplier = 1;
        movement.speed = 1.25f;
        attacked = false;
    }
}
