/*
 * Blinks a sprite while the player's invincibility runs out. Once InvincTimer is 2 or less, a
 * coroutine fades alpha down and back up in steps of 0.1 per frame. If the timer rises above 2
 * again, the flag clears, which ends the loop, and the sprite goes back to opaque. Outside Real
 * style the object switches itself off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FadingShieldEffect : MonoBehaviour
{
    SpriteRenderer spr;
    bool isApplied;

    private void Awake()
    {
        spr = GetComponent<SpriteRenderer>();
    }

    private void OnEnable()
    {
        // Each activation starts opaque and unblinked, since disabling the object also stops a
        // running coroutine.
        spr.color = new Color(1, 1, 1, 1);
        isApplied = false;
    }

    private void Update()
    {
        if(GameControl.instance.ActiveStyle != GameStyle.Real)
        {
            gameObject.SetActive(false);
        }

        // isApplied makes sure only one coroutine starts for each drop below 2.
        if (PlayerController.instance.InvincTimer <= 2 && !isApplied)
        {
            isApplied = true;
            StartCoroutine(FadeInAndOut());
        }
        else if(PlayerController.instance.InvincTimer > 2 && isApplied)
        {
            // A timer pushed back above 2, for example by renewed invincibility, ends the
            // blinking.
            spr.color = new Color(1, 1, 1, 1);
            isApplied = false;
        }
    }

    IEnumerator FadeInAndOut()
    {
        // The flag is checked only between full cycles, so a cycle already started finishes its
        // roughly ten frames out and ten back in.
        while (isApplied)
        {
            for (float i = 1; i > 0; i -= 0.1f)
            {
                Color color = spr.color;
                color.a = i;
                spr.color = color;
                yield return null;
            }
            for (float i = 0; i < 1; i += 0.1f)
            {
                Color color = spr.color;
                color.a = i;
                spr.color = color;
                yield return null;
            }
            yield return null;
        }
    }
}
