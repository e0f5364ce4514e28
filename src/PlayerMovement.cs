/*
 * Moves a top-down player from a joystick, tracks which of four directions it faces and runs a
 * timed dash in that direction. Update first applies stick input and animator floats. While dashed
 * is set, it then overrides the velocity with a dash along the facing and counts dashTime down.
 * ToDash starts a dash only while canDash holds, and a coroutine restores canDash afterwards.
 * PlayerCombat shares speed and attacked with this class, and MoveH and MoveV take button input
 * that respects attacked.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    PlayerCombat combat;
    public float speed;
    public bool lookingUp;
    public bool lookingDown;
    public bool lookingLeft;
    public bool lookingRight;
    public float h;
    public float v;
    Rigidbody2D rb;
    public Animator anim;
    public GameObject dashLight;
    public bool dashed;
    public bool canDash;
    public float timer;
    public float dashSpeed;
    public float dashTime;
    public float startDashTime;
    public float multiplier = 1;
    public Joystick joy;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        speed = 1.25f;
        combat = GetComponent<PlayerCombat>();
        lookingDown = true;
        anim.SetFloat("VSpeed", -0.001f);
        canDash = true;
        dashed = false;
        dashTime = startDashTime;
        dashLight.GetComponent<Light>().enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Skipped only when a dash and an attack are both active. During a dash alone it still
        // runs, but the dash block below runs later and overwrites the velocity.
        if (!dashed || !combat.attacked)
        {
            h = joy.Horizontal;

            rb.velocity = new Vector2(h * speed, rb.velocity.y);
            anim.SetFloat("HSpeed", h);
            // Re-enabled every frame because the dash block turns the collider off.
            GetComponent<CircleCollider2D>().enabled = true;

            // A 0.5 dead zone lets small stick tilts move the player without changing the facing.
            // Vertical is checked after horizontal, so a diagonal past 0.5 on both axes ends up
            // facing up or down.
            if (h > 0.5)
            {
                lookingUp = false;
                lookingDown = false;
                lookingLeft = false;
                lookingRight = true;
            }
            if (h < -0.5)
            {
                lookingUp = false;
                lookingDown = false;
                lookingLeft = true;
                lookingRight = false;
            }
            // On release the animator gets ±0.001 instead of 0, so the sign of HSpeed still
            // records the last left or right facing.
            if (lookingRight && h == 0)
            {
                anim.SetFloat("HSpeed", 0.001f);
            }
            if (lookingLeft && h == 0)
            {
                anim.SetFloat("HSpeed", -0.001f);
            }

            v = joy.Vertical;

            rb.velocity = new Vector2(rb.velocity.x, v * speed);
            anim.SetFloat("VSpeed", v);

            if (v > 0.5)
            {
                lookingUp = true;
                lookingDown = false;
                lookingLeft = false;
                lookingRight = false;
            }
            if (v < -0.5)
            {
                lookingUp = false;
                lookingDown = true;
                lookingLeft = false;
                lookingRight = false;
            }
            if (lookingDown && v == 0)
            {
                anim.SetFloat("VSpeed", -0.001f);
            }
            if (lookingUp && v == 0)
            {
                anim.SetFloat("VSpeed", 0.001f);
            }

            // Speed returns to 1.25 every frame this block runs, except during an attack, which
            // holds it at 0 until EndAttack.
            if (!combat.attacked)
            {
                speed = 1.25f;
            }

            if (h == 0 && v == 0)
            {
                anim.SetBool("Stopped", true);
            }
            else if (h != 0 || v != 0)
            {
                anim.SetBool("Stopped", false);
            }
        }

        if (dashed)
        {
            // dashTime starts at startDashTime and drops by Time.deltaTime each frame; with a
            // startDashTime of 0.2, for example, the dash lasts about 12 frames at 60 fps.
            dashSpeed = 7;
            canDash = false;
            rb.velocity = new Vector2(0, 0);
            speed = 0;
            GetComponent<CircleCollider2D>().enabled = false;

            // On the frame the dash ends, dashSpeed is set to 0 before the direction code runs, so
            // the velocity written there is zero.
            if (dashTime <= 0)
            {
                dashTime = startDashTime;
                rb.velocity = Vector2.zero;
                dashed = false;
                dashSpeed = 0;
            }
            else
            {
                dashTime -= Time.deltaTime;
            }

            // Exactly one facing flag is true at any time, so only one of these assignments
            // applies.
            if (lookingDown)
            {
                rb.velocity = Vector2.down * dashSpeed;
                anim.SetFloat("VSpeed", -0.01f);
            }
            if (lookingUp)
            {
                rb.velocity = Vector2.up * dashSpeed;
                anim.SetFloat("VSpeed", 0.01f);
            }
            if (lookingLeft)
            {
                rb.velocity = Vector2.left * dashSpeed;
                anim.SetFloat("HSpeed", -0.01f);
            }
            if (lookingRight)
            {
                rb.velocity = Vector2.right * dashSpeed;
                anim.SetFloat("HSpeed", 0.01f);
            }
            // Always true here, since canDash was cleared above, so a new cooldown coroutine
            // starts on every dashing frame. The last one starts on the frame the dash ends, so
            // canDash returns 0.35 s after that frame.
            if (!canDash)
            {
                timer = 0.35f;
                StartCoroutine(DashingCooldown());
            }
        }
    }

    public void MoveH(float moveInput)
    {
        if (!combat.attacked)
        {
            h = moveInput;

            // Unlike Update, this sets y to 0, so button input moves on one axis at a time.
            rb.velocity = new Vector2(h * speed, 0);
            anim.SetFloat("HSpeed", h);

            if (lookingRight && h == 0 && v == 0)
            {
                anim.SetFloat("HSpeed", 0.001f);
                anim.SetFloat("VSpeed", 0);
            }
            if (lookingLeft && h == 0 && v == 0)
            {
                anim.SetFloat("HSpeed", -0.001f);
                anim.SetFloat("VSpeed", 0);
            }
        }

        // An attack holds the player in place whatever the input.
        if (combat.attacked)
        {
            rb.velocity = new Vector2(0, 0);
        }
    }

    public void MoveV(float moveInput)
    {
        if (!combat.attacked)
        {
            v = moveInput;

            rb.velocity = new Vector2(0, v * speed);
            anim.SetFloat("VSpeed", v);

            if (lookingDown && v == 0 && h == 0)
            {
                anim.SetFloat("VSpeed", -0.001f);
                anim.SetFloat("HSpeed", 0);
            }
            if (lookingUp && v == 0 && h == 0)
            {
                anim.SetFloat("VSpeed", 0.001f);
                anim.SetFloat("HSpeed", 0);
            }
        }

        if (combat.attacked)
        {
            rb.velocity = new Vector2(0, 0);
        }
    }

    public void ToDash()
    {
        if (canDash)
        {
            anim.SetBool("Dashed", true);
            dashed = true;
        }
    }

    public void NotToDash()
    {
        anim.SetBool("Dashed", false);
    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so the cooldown halts while Time.timeScale is 0.
    /// </summary>
    IEnumerator DashingCooldown()
    {
        yield return new WaitForSeconds(timer);
        canDash = true;
    }

    private void TurnOnDashLight()
    {
        dashLight.GetComponent<Light>().enabled = true;
    }

    private void TurnOffDashLight()
    {
        dashLight.GetComponent<Light>().enabled = false;
    }
}
