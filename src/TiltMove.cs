/*
 * Moves the player. In Real and Cartoon, FixedUpdate sets horizontal velocity from the smoothed
 * accelerometer x, reversed while dizzy, and Update wraps the player from one edge to the other.
 * In Pixel, Update instead steps one lane per touch. BounceRight and BounceLeft push the player
 * one unit sideways and suspend control while they run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TiltMove : MonoBehaviour
{
    Rigidbody2D rb2d;
    public float speed;

    /// <summary>
    /// The filter is built in Awake from smoothingValue, so a later change to that field does not
    /// reach it.
    /// </summary>
    LowPassFilter FilterX;

    /// <summary>
    /// Each bounce increments this, and a bounce restores control only if no later bounce has
    /// started.
    /// </summary>
    int ControlNum;
    public bool isCanControl = true;

    public float smoothingValue = 0.2f;

    private void Awake()
    {
        FilterX = new LowPassFilter(smoothingValue);
    }

    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        if(GameControl.instance.ActiveStyle != GameStyle.Pixel)
        {
            // Crossing past ±3.2 puts the player 0.01 inside the opposite edge; no wrap happens
            // while a bounce holds control.
            if (transform.position.x < -3.2f && isCanControl)
            {
                Vector3 pos = transform.position;
                pos.x = 3.19f;
                transform.position = pos;
            }
            else if (transform.position.x > 3.2f && isCanControl)
            {
                Vector3 pos = transform.position;
                pos.x = -3.19f;
                transform.position = pos;
            }
        }

        if (!GameControl.instance.isGameStart)
            isCanControl = true;

        if (GameControl.instance.isGameStart && GameControl.instance.ActiveStyle == GameStyle.Pixel)
        {
            Touch[] myTouches = Input.touches;

            for (int i = 0; i < Input.touchCount; i++)
            {
                if (myTouches[i].phase == TouchPhase.Began)
                {
                    // The split is half the screen width, 540 on a 1080-wide screen, and unlike
                    // Move there is no reversal for dizziness.
                    if (myTouches[i].position.x > Screen.width / 2)
                    {
                        MoveTo(PlayerController.instance.isOnGrid + 1);
                    }
                    else
                    {
                        MoveTo(PlayerController.instance.isOnGrid - 1);
                    }
                }
            }
        }
    }

    private void FixedUpdate()
    {
        // Real applies tilt even during a bounce, because isCanControl is checked only in Cartoon;
        // Cartoon stops instead. isFreeze zeroes velocity in both styles.
        if (GameControl.instance.isGameStart && GameControl.instance.ActiveStyle != GameStyle.Pixel)
        {
            if (!GameControl.instance.isFreeze)
            {
                if (GameControl.instance.ActiveStyle == GameStyle.Real)
                {
                    VMove();
                }
                else if (GameControl.instance.ActiveStyle == GameStyle.Cartoon)
                {
                    if(isCanControl)
                    {
                        VMove();
                    }
                    else
                    {
                        Freeze();
                    }
                }
            }
            else
            {
                Freeze();
            }
        }
    }

    void Moving()
    {
        if (!PlayerController.instance.isDizzy)
            rb2d.velocity = new Vector2((Input.acceleration.x * speed) * Time.deltaTime, 0);
        else
            rb2d.velocity = new Vector2(-(Input.acceleration.x * speed) * Time.deltaTime, 0);
    }

    void newMove()
    {
        float fx = FilterX.NextStep(Time.deltaTime, Input.acceleration.x);

        if (!PlayerController.instance.isDizzy)
            transform.Translate(new Vector2(fx, 0));
        else
            transform.Translate(new Vector2(-fx, 0));
    }

    void VMove()
    {
        // Inside FixedUpdate, Time.deltaTime gives the fixed step. The filtered tilt times speed
        // is used directly as velocity.
        float fx = FilterX.NextStep(Time.deltaTime, (Input.acceleration.x) * speed);

        if (!PlayerController.instance.isDizzy)
            rb2d.velocity = new Vector2(fx, 0);
        else
            rb2d.velocity = new Vector2(-fx, 0);
    }

    void Freeze()
    {
        rb2d.velocity = new Vector2(0, 0);
    }

    void MoveTo(int x)
    {
        if (x >= 1 && x <= 5)
        {
            Vector2 pos = new Vector2(new Grid(x).pos, transform.position.y);
            transform.position = pos;
        }
    }

    public IEnumerator BounceRight()
    {
        // Taking a new number makes any earlier bounce see a mismatch and exit without restoring
        // control.
        ControlNum++;
        int myControlNum = ControlNum;
        Vector2 pos = transform.position;
        pos.x++;

        isCanControl = false;

        while (transform.position.x < pos.x)
        {
            float difference = pos.x - transform.position.x;

            if (myControlNum != ControlNum)
                break;

            // Each frame closes 10% of the remaining gap, 1 → 0.9 → 0.81. If nothing else moves
            // the player, the gap falls under 0.1 after 22 frames (0.9^22 ≈ 0.098), and the bounce
            // stops just short of its target.
            if (difference < 0.1f)
            {
                break;
            }

            transform.position = Vector2.Lerp(transform.position, pos, 0.1f);
            yield return null;
        }

        // Control comes back only if this is still the latest bounce.
        if (myControlNum == ControlNum)
        {
            isCanControl = true;
        }
    }

    public IEnumerator BounceLeft()
    {
        // This mirrors BounceRight one unit to the left and shares ControlNum with it, so each
        // direction cancels a running bounce in the other.
        ControlNum++;
        int myControlNum = ControlNum;
        Vector2 pos = transform.position;
        pos.x--;

        isCanControl = false;

        while (transform.position.x > pos.x)
        {
            float difference = transform.position.x - pos.x;

            if (myControlNum != ControlNum)
                break;

            if (difference < 0.1f)
            {
                break;
            }

            transform.position = Vector2.Lerp(transform.position, pos, 0.1f);
            yield return null;
        }

        if (myControlNum == ControlNum)
        {
            isCanControl = true;
        }
    }
}
