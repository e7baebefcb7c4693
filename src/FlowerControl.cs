/*
 * Runs a pixel-style flower that starts small and grows after five water bullet hits, which
 * changes its sprite and raises its collection value from 100 to 1000 points. Collecting it in
 * either state adds the score, shows a popup, plays a sound and destroys it. Contact with fire or
 * the cleanup trigger destroys it, and it is removed when the active style is no longer pixel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FlowerControl : MonoBehaviour, ICollectable
{
    public Sprite Little;
    public Sprite Many;
    public AudioClip clip;
    private Rigidbody2D rb2d;
    private SpriteRenderer spr;
    private int HitCount;
    private bool isBig;
    private bool isApplied;
    private GameStyle style = GameStyle.Pixel;
    private float smallscore = 100;
    private float bigscore = 1000;
    void Awake()
    {
        rb2d = GetComponent<Rigidbody2D>();
        spr = GetComponent<SpriteRenderer>();
        spr.sprite = Little;
    }

    // Update is called once per frame
    void Update()
    {
        if(!(GameControl.instance.ActiveStyle == style))
        {
            Destroy(this.gameObject);
        }
    }

    private void FixedUpdate()
    {
        rb2d.velocity = new Vector2(0, GameControl.instance.scrollspeed);
    }
    public void Collect()
    {
        if(!isApplied)
        {
            // The two branches differ only in the score used; isBig decides between 1000 and 100.
            if(isBig)
            {
                isApplied = true;
                GameControl.instance.score += bigscore;
                PopUpScoreController.instance.PopUp(transform.position, bigscore.ToString());
                if (GameControl.instance.isSoundOn) AudioSource.PlayClipAtPoint(clip, transform.position,.8f);
                Destroy(this.gameObject);
            }
            else
            {
                isApplied = true;
                GameControl.instance.score += smallscore;
                PopUpScoreController.instance.PopUp(transform.position, smallscore.ToString());
                if (GameControl.instance.isSoundOn) AudioSource.PlayClipAtPoint(clip, transform.position, .8f);
                Destroy(this.gameObject);
            }
            
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "RubbishCollect")
        {
            Destroy(this.gameObject);
        }
        else if(collision.gameObject.tag=="Fire")
        {
            Destroy(this.gameObject);
        }
        else if(collision.tag=="WaterBullet" && !isBig)
        {
            StartCoroutine(Hit());
            HitCount += 1;
            Destroy(collision.gameObject);
            // An exact comparison is enough because the !isBig check stops counting after the
            // fifth hit.
            if(HitCount==5)
            {
                spr.sprite = Many;
                isBig = true;
            }
        }
    }

    /// <summary>
    /// Flashes to half alpha for 0.1 seconds as hit feedback.
    /// </summary>
    IEnumerator Hit()
    {
        Color hit = new Color(1, 1, 1, .5f);
        spr.color = hit;
        yield return new WaitForSeconds(.1f);
        Color origin = new Color(1, 1, 1, 1);
        spr.color = origin;
    }
}
