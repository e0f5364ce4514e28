/*
 * Drives the runner ship. Horizontal speed comes from hspeed, which StartRun sets by distance, and
 * the joystick's vertical axis sets climb rate and tilt. Start tunes collider size, climb speed
 * and trail colours from Blackboard.shipModel. It also keeps the three death sounds switched off
 * until a collision in GameOverHR or LasersGO enables one.
 */
using UnityEngine;

public class HikariMov : MonoBehaviour
{
    public float v;
    public float hspeed;
    public float vspeed;
    SpriteRenderer myShip;
    public GameObject manager;
    Rigidbody2D rb;
    public Joystick joy;
    public GameObject myPartics;
    public GameObject myTrail;
    public AudioSource aud1;
    public AudioSource aud2;
    public AudioSource aud3;
    /// <summary>
    /// Whole number 0, 1 or 2 from the int overload of Random.Range; GameOverHR and LasersGO read
    /// it to pick which AudioSource to enable.
    /// </summary>
    public float randomAudio;
    public bool isDead;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        myShip = GetComponent<SpriteRenderer>();
        manager = GameObject.Find("MyGameManager");
        myPartics.SetActive(false);

        aud1.enabled = false;
        aud2.enabled = false;
        aud3.enabled = false;
        randomAudio = Random.Range(0, 3);
        isDead = false;

        // Only models 0 to 4 are tuned here; any other model keeps the collider radius, vspeed and
        // trail colours set in the Inspector.
        if (Blackboard.shipModel == 0)
        {
            GetComponent<CircleCollider2D>().radius = 0.06f;
            vspeed = 0.85f;
            myTrail.GetComponent<TrailRenderer>().startColor = new Color(0f, 0.25f, 0.75f, 1f);
            myTrail.GetComponent<TrailRenderer>().endColor = new Color(0f, 0.025f, 0.25f, 0.1f);
        }
        if (Blackboard.shipModel == 1)
        {
            GetComponent<CircleCollider2D>().radius = 0.06f;
            vspeed = 0.85f;
            myTrail.GetComponent<TrailRenderer>().startColor = new Color(0.45f, 0.6f, 1f, 1f);
            myTrail.GetComponent<TrailRenderer>().endColor = new Color(0, 0.025f, 0.5f, 0.1f);
        }
        if (Blackboard.shipModel == 2)
        {
            GetComponent<CircleCollider2D>().radius = 0.04f;
            vspeed = 0.65f;
            myTrail.GetComponent<TrailRenderer>().startColor = new Color(1f, 0.6f, 0.4f, 1f);
            myTrail.GetComponent<TrailRenderer>().endColor = new Color(0.5f, 0.025f, 0f, 0.1f);
        }
        if (Blackboard.shipModel == 3)
        {
            GetComponent<CircleCollider2D>().radius = 0.06f;
            vspeed = 1f;
            myTrail.GetComponent<TrailRenderer>().startColor = new Color(1f, 1f, 0.45f, 1f);
            myTrail.GetComponent<TrailRenderer>().endColor = new Color(0.5f, 0.5f, 0.025f, 0.1f);
        }
        if (Blackboard.shipModel == 4)
        {
            GetComponent<CircleCollider2D>().radius = 0.02f;
            vspeed = 1f;
            myTrail.GetComponent<TrailRenderer>().startColor = new Color(0.2f, 0.4f, 1f, 1f);
            myTrail.GetComponent<TrailRenderer>().endColor = new Color(0, 0.025f, 0.5f, 0.1f);
        }
    }

    // Update is called once per frame
    void Update()
    {
        v = joy.Vertical;

        // Writes v * vspeed * 0.3 straight into the quaternion's z component. For example, full up
        // stick on model 0 gives 1 * 0.85 * 0.3 = 0.255, so the tilt follows the stick.
        transform.rotation = new Quaternion(transform.rotation.x, transform.rotation.y, v * vspeed * 0.3f, transform.rotation.w);

        // x is rewritten from hspeed every frame, so a change StartRun makes to hspeed applies on
        // the next Update.
        rb.velocity = new Vector2(hspeed, rb.velocity.y);
        rb.velocity = new Vector2(rb.velocity.x, v * vspeed); 
        myShip.sprite = manager.GetComponent<SaveManager>().currentShip;
    }

    public void MoveV(float moveInput)
    {
        v = moveInput;

        // Update replaces both v and the velocity from the joystick on the next frame, so this
        // lasts only until then.
        rb.velocity = new Vector2(0, v * vspeed);
    }
}
