/*
 * A singleton holding the player's state: HP, MP, lane, status flags, invincibility timer and
 * active buffs, plus the rigidbody helpers other scripts call. Update derives the lane from the x
 * position, counts InvincTimer down to zero and caps HP and MP at their maxima. Coroutines run the
 * opening drop, started through StartShow, and the per-style HP and MP drain or hold. Each drain
 * or hold ends when the game stops or the style changes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public static PlayerController instance;

    public float Hp = Constant.MaxHP;
    public float Mp = Constant.MaxMP;

    public int isOnGrid;
    public float Hug;

    private Rigidbody2D rb2d;

    public bool isOiled;
    public bool isDizzy;
    public bool isInvinc;

    public float InvincTimer;

    [HideInInspector]
    public FaceControl FaceController;

    [HideInInspector]
    public TiltMove MoveController;

    [HideInInspector]
    public TryTrail TrailSpawner;

    public List<NewBuff> ActBuff = new List<NewBuff>();

    private void Awake()
    {
        // The first instance is kept; a later copy destroys its GameObject, though the rest of
        // Awake still runs on it.
        if(instance == null)
        {
            instance = this;
        }
        else if(instance != this)
        {
            Destroy(gameObject);
        }

        FaceController = GetComponent<FaceControl>();
        MoveController = GetComponent<TiltMove>();
        TrailSpawner = GetComponent<TryTrail>();
    }

    void Start()
    {
        // rb2d is set only here, so the velocity and gravity helpers need Start to have run.
        rb2d = GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        CheckGrid();

        if(InvincTimer > 0)
        {
            // The timer can overshoot below zero and is clamped to 0 the next frame; for example,
            // 0.01 with a 0.016 s frame becomes -0.006, then 0.
            InvincTimer -= Time.deltaTime;
        }
        else if(InvincTimer < 0)
        {
            InvincTimer = 0;
        }

        // Only the upper bounds are enforced here; nothing here stops HP or MP from going below
        // zero.
        if(Hp > Constant.MaxHP)
        {
            Hp = Constant.MaxHP;
        }

        if (Mp > Constant.MaxMP)
        {
            Mp = Constant.MaxMP;
        }
    }

    void CheckGrid()
    {
        #region
        // The comparisons are exact, so the lane changes only when x lands exactly on one of the
        // five positions, 1.124 apart. Any x in between, such as during tilt movement, keeps the
        // previous value.
        if (transform.position.x == -2.248f)
        {
            isOnGrid = 1;
        }
        else if (transform.position.x == -1.124f)
        {
            isOnGrid = 2;
        }
        else if (transform.position.x == 0)
        {
            isOnGrid = 3;
        }
        else if (transform.position.x == 1.124f)
        {
            isOnGrid = 4;
        }
        else if (transform.position.x == 2.248f)
        {
            isOnGrid = 5;
        }
        #endregion
    }

    public void VelocityToZero()
    {
        rb2d.velocity = Vector2.zero;
    }

    public void Centered()
    {
        Vector3 pos = transform.position;
        pos.x = 0f;
        transform.position = pos;
    }

    public void GravityOn()
    {
        rb2d.bodyType = RigidbodyType2D.Dynamic;
    }

    public void GravityOff()
    {
        rb2d.bodyType = RigidbodyType2D.Kinematic;
    }

    public void SetToBottom()
    {
        transform.position = new Vector2(0, -5.75f);
    }

    public void ZeroStat()
    {
        isOiled = false;
        isDizzy = false;
        isInvinc = false;
        ActBuff.Clear();
        // The face is refreshed after the buffs are cleared, so in Real it falls back to "Idle".
        FaceController.FaceCheck();
    }

    public float PosX()
    {
        return transform.position.x;
    }

    public IEnumerator BeginTheGame()
    {
        Hp = Constant.MaxHP;

        FaceController.FaceCheck();
        GravityOn();
        transform.position = new Vector2(0, 6.7f);

        while (true)
        {
            // The player falls under gravity from 6.7 and is frozen on the first frame at or below
            // 3.2; the snap after the loop removes any overshoot below that height.
            if(transform.position.y <= 3.2f)
            {
                GravityOff();
                rb2d.velocity = Vector2.zero;
                break;
            }
            yield return null;
        }
        Vector2 pos = transform.position;
        pos.y = 3.2f;
        transform.position = pos;
        GameControl.instance.GameStart();
    }

    public IEnumerator HPDrop()
    {
        while (GameControl.instance.isGameStart && GameControl.instance.ActiveStyle == GameStyle.Real)
        {
            // The amount is taken every frame, not every second. StopHPDrop adds the same amount
            // each frame, so running both cancels out.
            Hp -= GameControl.instance.HPDrop;
            yield return null;
        }
    }

    public IEnumerator StopHPDrop()
    {
        while (GameControl.instance.isGameStart && GameControl.instance.ActiveStyle == GameStyle.Real)
        {
            Hp += GameControl.instance.HPDrop;
            yield return null;
        }
    }

    public IEnumerator MpDrop()
    {
        while (GameControl.instance.isGameStart && GameControl.instance.ActiveStyle == GameStyle.Pixel)
        {
            if(Mp > 0)
            {
                // Each second takes 6.25, and a last tick can push MP below zero; for example, 3
                // becomes -3.25.
                Mp -= 6.25f;
            }
            yield return new WaitForSeconds(1f);
        }
    }

    public IEnumerator StopMpDrop()
    {
        // The MP value at the start is written back every frame, which pins it against MpDrop
        // until the game stops or leaves Pixel.
        float mp = Mp;

        while (GameControl.instance.isGameStart && GameControl.instance.ActiveStyle == GameStyle.Pixel)
        {
            Mp = mp;
            yield return null;
        }
    }

    public void StartShow()
    {
        StartCoroutine(BeginTheGame());
    }
}
