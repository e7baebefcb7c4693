/*
 * Controls a flyer that patrols sideways between x -1.8 and 1.8 for 10 seconds, dropping a random
 * cloud 0.8 units below itself every 0.3 seconds. After that it flies right and destroys itself
 * past x 4. It is removed early when the game stops or the style leaves cartoon, and it destroys
 * any obstacle it touches.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SupermanControl : MonoBehaviour
{
    public Sprite[] spr;
    public GameObject[] Cloud;
    private Rigidbody2D rb2d;
    private bool goLeft;
    public float speed;
    private SpriteRenderer sprcomp;
    private bool isEnd;
    void Awake()
    {
        sprcomp = GetComponent<SpriteRenderer>();
        sprcomp.sprite = spr[Random.Range(0, spr.Length)];
        rb2d = GetComponent<Rigidbody2D>();
        // Both coroutines start in Awake and end when the object is destroyed.
        StartCoroutine(SpawnManyClouds());
        StartCoroutine(Timer());
    }

    private void OnEnable()
    {
        // OnEnable runs after Awake, so the start position is set once setup is done.
        transform.position = new Vector2(0, 0.5f);
    }

    // Update is called once per frame
    void Update()
    {
        if(GameControl.instance.ActiveStyle!=GameStyle.Cartoon || !GameControl.instance.isGameStart)
        {
            Destroy(this.gameObject);
        }

        // Direction flips only past the edges, so between them the flyer keeps its heading; goLeft
        // starts false, so it first moves right.
        if(!isEnd)
        {
            if (transform.position.x<-1.8f)
            {
                goLeft = false;
            }

            if(transform.position.x>1.8f)
            {
                goLeft = true;
            }
        }else
        {
            // After the timer ends the flyer heads right until it passes x 4.
            goLeft = false;
            if(transform.position.x>4f)
            {
                Destroy(this.gameObject);
            }
        }

        if (goLeft)
        {
            rb2d.velocity = new Vector2(-1,0)*speed;
        }
        else
        {
            rb2d.velocity = new Vector2(1, 0)*speed;
        }
    }

    IEnumerator Timer()
    {
        yield return new WaitForSeconds(10);
        isEnd = true;
    }

    /// <summary>
    /// Over the 10-second patrol this produces roughly 33 clouds; spawning continues during the
    /// exit flight.
    /// </summary>
    IEnumerator SpawnManyClouds()
    {
        while(true)
        {
            GameObject cloud = Instantiate(Cloud[Random.Range(0, Cloud.Length)]);
            Vector2 pos = transform.position;
            pos.y -= 0.8f;
            cloud.transform.position = pos;

            yield return new WaitForSeconds(0.3f);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag=="Obstacles")
        {
            Destroy(collision.gameObject);
        }
    }

}
