/*
 * Moves a Rigidbody player: horizontal input sets z velocity and facing, the Jump axis launches
 * it, and LeftShift teleports it between two x positions. Update runs the teleport and walk/idle
 * animation, while FixedUpdate runs drive, jump and footsteps in that order. Platform collisions
 * keep standingOnGround and jumpAni current, and these flags gate jumping, footsteps and
 * crossfades; trigger tags pick the next scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public partial class movement : MonoBehaviour
{
    public float movementSpeed, jumpHeight, foottime;
    public Animator animator;
    public AudioSource character;
    public AudioClip walk1cut2, jump3cut, portal1cut;
    public int JumpODNum;
    /// <summary>
    /// Seconds built up since the last footstep sound.
    /// </summary>
    float time;
    Rigidbody rigidbody;
    bool walkAni, jumpAni, standingOnGround, inaltdimension;
    /// <summary>
    /// Values set here are defaults; values saved on the component in the editor replace them when
    /// it loads.
    /// </summary>
    public movement()
    {
        movementSpeed = 10;
        jumpHeight = 10;
        foottime = 2.24f;
    }
    // Start is called before the first frame update
    void Start()
    {
        rigidbody = GetComponent<Rigidbody>();

    }

    // Update is called once per frame
    void Update()
    {
        LocalTracker();
        MoveAni();
    }

    void FixedUpdate()
    {
        Drive();
        jump();
        MovementSound();
    }

    public void Drive()
    {      
        
        // x velocity is forced to 0 and y is kept so gravity and jumps go on; axis 0.5 with speed
        // 10 gives z velocity 5.
        rigidbody.velocity = new Vector3(0f, rigidbody.velocity.y, movementSpeed * Input.GetAxis("Horizontal"));

        // Turns only from a facing within 0.01 degrees of 90 or 270, so each change of direction
        // flips the player once.
        if (Input.GetAxis("Horizontal") < 0 && Mathf.Abs(transform.rotation.eulerAngles.y - 90f) < 0.01f)
        {
            transform.rotation = Quaternion.Euler(0f, 270f, 0f);
        }
        else if (Input.GetAxis("Horizontal") > 0 && Mathf.Abs(transform.rotation.eulerAngles.y - 270f) < 0.01f)
        {
            transform.rotation = Quaternion.Euler(0f, 90f, 0f);
        }

    }

    void MoveAni()
    {
        if (Input.GetAxis("Horizontal") != 0)
        {
            // walkAni makes the crossfade fire only when moving starts or stops, and jumpAni skips
            // it so the jump clip is not cut off.
            if (!walkAni)
            {
                walkAni = true;
                if (!jumpAni)
                {
                    animator.CrossFade("walk", .09f, 0, 0);
                }
            }

        }
        else
        {
            if (walkAni)
            {
                walkAni = false;
                if (!jumpAni)
                {
                    animator.CrossFade("Idle", .09f, 0, 0);
                }
            }
        }

    }

    void JumpAni()
    {
    }

    public void MovementSound()
    {
        // Called from FixedUpdate, so deltaTime is the fixed step; with 0.02 s and foottime 2.24,
        // a step plays about every 112 calls.
        time += Time.deltaTime;
        if (standingOnGround && Input.GetAxis("Horizontal") != 0 && time > foottime)
        {
            character.clip = walk1cut2;
            character.Play();
            time = 0;
        }
    }

    public void jump()
    {

        // Drive runs first in FixedUpdate, so this write wins for the step and also zeroes z
        // velocity at takeoff.
        if (Input.GetAxis("Jump") > 0.5 && standingOnGround == true)
        {
            rigidbody.velocity = new Vector3(0, jumpHeight, 0);
            character.clip = jump3cut;
            character.Play();
            print("Jump!");
            animator.CrossFade("Jump", .09f, 0, 0);
            jumpAni = true;
        }

    }

    public void LocalTracker()
    {
        // Moves the player between x = -47.9 and x = -5.05 and plays the portal sound; JumpODNum
        // counts presses in both directions.
        if (Input.GetKeyDown(KeyCode.LeftShift) == true && inaltdimension == false)
        {
            Vector3 NewPos = transform.position;
            NewPos.x = -47.9f;
            transform.position = NewPos;
            inaltdimension = true;
            character.clip = portal1cut;
            character.Play();
            JumpODNum++;


        }
        else if (Input.GetKeyDown(KeyCode.LeftShift) == true)
        {
            Vector3 NewPos = transform.position;
            NewPos.x = -5.05f;
            transform.position = NewPos;
            inaltdimension = false;
            character.clip = portal1cut;
            character.Play();
            JumpODNum++;

        }
    }

    void OnCollisionEnter(Collision collision)
    {
        // Since MoveAni skipped crossfades while jumpAni was set, landing picks walk or idle from
        // walkAni.
        if (collision.collider.CompareTag("Platform"))
        {
            standingOnGround = true;
            jumpAni = false;
            if (walkAni)
            {
                animator.CrossFade("walk", .09f, 0, 0);
            }
            else
            {
                animator.CrossFade("Idle", .09f, 0, 0);

            }
        }
    }
    void OnCollisionExit(Collision collision)
    {
        if (collision.collider.CompareTag("Platform"))
        {

            // Clears the grounded flag, so jumping and footsteps stop until the next Platform
            // contact.
            standingOnGround = false;
        }
    }

    void OnTriggerEnter(Collider trigger)
    {
        // Each tag maps to one scene; the first matching tag in this chain decides which scene
        // loads.
        if (trigger.CompareTag("Finish"))
        {
            print("GG");
            SceneManager.LoadScene("menu");
        }
        else if (trigger.CompareTag("1NextLvl"))
        {
            print("gg");

            SceneManager.LoadScene("my_scene");

        }
        else if (trigger.CompareTag("NextLvl"))
        {
            SceneManager.LoadScene("2ndLvl");
        }
        else if (trigger.CompareTag("2NextLvl"))
        {
            SceneManager.LoadScene("mazeLvl");
        }
        else if (trigger.CompareTag("NextwinScreen"))
        {
            SceneManager.LoadScene("winScreen");
        }


    }

}
