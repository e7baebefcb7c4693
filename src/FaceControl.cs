/*
 * Animates the player's face. It spins the face while the player is dizzy and toggles the shield
 * in Real style from the invincibility flag. FaceCheck picks the animator trigger for the current
 * style, and both PlayerController and a style change call it.
 */
using UnityEngine;

public class FaceControl : MonoBehaviour, IStyleable
{
    Animator anim;

    public GameObject shield;

    private void Awake()
    {
        anim = GetComponent<Animator>();
        GameControl.instance.StyleableObject.Add(GetComponent<IStyleable>());
    }

    private void Update()
    {
        if (PlayerController.instance.isDizzy)
        {
            // The face turns 5 degrees per frame. Once dizziness ends, the next branch keeps
            // turning until the rotation is back at identity; starting from identity, that takes
            // at most 72 frames.
            transform.Rotate(new Vector3(0, 0, -5));
        }
        else if(transform.rotation != Quaternion.identity)
        {
            transform.Rotate(new Vector3(0, 0, -5));
        }

        // Outside Real, the shield's active state is left as it was.
        if(GameControl.instance.ActiveStyle == GameStyle.Real)
        {
            if (PlayerController.instance.isInvinc)
            {
                shield.SetActive(true);
            }
            else
            {
                shield.SetActive(false);
            }
        }
    }

    public void FaceCheck()
    {
        // In Real, the last buff in ActBuff decides the face, and an empty list gives "Idle".
        int buffCount = PlayerController.instance.ActBuff.Count;

        if (GameControl.instance.ActiveStyle == GameStyle.Real)
        {
            if (buffCount != 0)
            {
                ChangeFace(PlayerController.instance.ActBuff[buffCount - 1].Status);
            }
            else
            {
                ChangeFace("Idle");
            }
        }
        else if(GameControl.instance.ActiveStyle == GameStyle.Cartoon)
        {
            anim.SetTrigger("CarIdle");
        }
        else
        {
            anim.SetTrigger("PixIdle");
        }
    }

    public void ChangeFace(string status)
    {
        // A null status fires no trigger and leaves the animator as it is.
        if(status != null)
        {
            anim.SetTrigger(status);
        }
    }

    public void StyleChange(GameStyle style)
    {
        FaceCheck();
    }
}
