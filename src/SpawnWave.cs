/*
 * Spawns five obstacle kinds, Bubble, Oil, Ice, Star and Crack. Each kind has its own loop that
 * rolls a percent chance every SpawnTime seconds and places one prefab under Container. A placed
 * object is kept only if its OverLapCheck flag is clear two frames later. A second group of loops
 * raises the Oil, Ice, Star and Crack chances as GameControl.instance.meters grows: in steps
 * between 100 and 1000 meters, then at a fixed value past 1000. StartSpawn and ControlPercent each
 * start one group, and all loops end when isGameStart is false.
 */
using UnityEngine;

public class SpawnWave : MonoBehaviour
{
    //Spawn time and container put stuff in this
    public float SpawnTime;
    public GameObject Container;

    //Flag for stopping the game
    public bool isStarted = false;

    //Obstacle objects Gameobject
    public GameObject Bubble;
    public GameObject Oil;
    public GameObject Ice;
    public GameObject Star;
    public GameObject Crack;

    //Chance of them spawning
    public int BubblePercent;
    public int OilPercent;
    public int IcePresent;
    public int StarPercent;
    public int CrackPercent;
    /// <summary>
    /// Builds 100 slots, sets the first percent of them to 1 and picks one at random, so the chance
    /// of true is percent / 100. With 20, picks 0 to 19 return true. Zero or less never returns
    /// true, and 100 or more always does.
    /// </summary>
    private bool RNGMachine(int percent)
    {
        int[] rng = new int[100];
        for (int i = 0; i < rng.Length; i++)
        {
            if (i < percent)
            {
                rng[i] = 1;
            }
            else
            {
                rng[i] = 0;
            }
        }

        int rng1 = UnityEngine.Random.Range(0, rng.Length);

        if (rng[rng1] == 1)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Each kind runs its own loop, so several objects can be placed in the same frame.
    /// </summary>
    private void StartSpawn()
    {
        StartCoroutine(SpawnBubble());
        StartCoroutine(SpawnCrack());
        StartCoroutine(SpawnStar());
        StartCoroutine(SpawnIce());
        StartCoroutine(SpawnOil());
    }

    #region spawnOneObject
    /// <summary>
    /// The null test covers an object destroyed during the two-frame wait; otherwise an object
    /// flagged as overlapping is removed.
    /// </summary>
    private void OverLapCheck(GameObject obj)
    {
        if (obj != null)
        {
            if (obj.GetComponent<OverLapCheck>().isOverlap)
            {
                Destroy(obj);
            }
        }
    }
    private System.Collections.IEnumerator SpawnOneBubble()
    {
        // Bubble, Oil and Star use x from -2.4 to 2.4. Every kind starts at a random y between
        // -10.65 and -6.3.
        Vector3 pos = new Vector3(UnityEngine.Random.Range(-2.4f, 2.4f), UnityEngine.Random.Range(-6.3f, -10.65f), 0);

        GameObject obj = Instantiate(Bubble, pos, Quaternion.identity);
        obj.transform.SetParent(Container.transform);
        yield return null;
        yield return null;

        OverLapCheck(obj);
    }
    private System.Collections.IEnumerator SpawnOneOil()
    {
        Vector3 pos = new Vector3(UnityEngine.Random.Range(-2.4f, 2.4f), UnityEngine.Random.Range(-6.3f, -10.65f), 0);

        GameObject obj = Instantiate(Oil, pos, Quaternion.identity);
        obj.transform.SetParent(Container.transform);
        yield return null;
        yield return null;

        OverLapCheck(obj);
    }
    private System.Collections.IEnumerator SpawnOneIce()
    {
        // Ice uses a narrower x range, from -2.2 to 2.2.
        Vector3 pos = new Vector3(UnityEngine.Random.Range(-2.2f, 2.2f), UnityEngine.Random.Range(-6.3f, -10.65f), 0);

        GameObject obj = Instantiate(Ice, pos, Quaternion.identity);
        obj.transform.SetParent(Container.transform);
        yield return null;
        yield return null;

        OverLapCheck(obj);
    }
    private System.Collections.IEnumerator SpawnOneStar()
    {
        Vector3 pos = new Vector3(UnityEngine.Random.Range(-2.4f, 2.4f), UnityEngine.Random.Range(-6.3f, -10.65f), 0);

        GameObject obj = Instantiate(Star, pos, Quaternion.identity);
        obj.transform.SetParent(Container.transform);
        yield return null;
        yield return null;

        OverLapCheck(obj);
    }
    private System.Collections.IEnumerator SpawnOneCrack()
    {
        // Crack differs from the other kinds: x runs from -1.6 to 1.7, z is 1, and it is tilted
        // -23 degrees about the x axis.
        Vector3 pos = new Vector3(UnityEngine.Random.Range(-1.6f, 1.7f), UnityEngine.Random.Range(-6.3f, -10.65f), 1f);

        GameObject obj = Instantiate(Crack, pos, Quaternion.Euler(-23f, 0f, 0f));
        obj.transform.SetParent(Container.transform);
        yield return null;
        yield return null;

        OverLapCheck(obj);
    }
    #endregion

    #region spawnObject
    private System.Collections.IEnumerator SpawnBubble()
    {
        while (GameControl.instance.isGameStart)
        {
            if (RNGMachine(BubblePercent))
            {
                StartCoroutine(SpawnOneBubble());
                // Bubble waits 0.05 s less than SpawnTime and Star waits 0.02 s less, so they roll
                // slightly more often than Oil, Ice and Crack.
                yield return new WaitForSeconds(SpawnTime - 0.05f);
            }
            else
            {
                yield return new WaitForSeconds(SpawnTime - 0.05f);
            }
        }
    }
    private System.Collections.IEnumerator SpawnOil()
    {
        while (GameControl.instance.isGameStart)
        {
            if (RNGMachine(OilPercent))
            {
                StartCoroutine(SpawnOneOil());
                yield return new WaitForSeconds(SpawnTime);
            }
            else
            {
                yield return new WaitForSeconds(SpawnTime);
            }
        }
    }
    private System.Collections.IEnumerator SpawnIce()
    {
        while (GameControl.instance.isGameStart)
        {
            if (RNGMachine(IcePresent))
            {
                StartCoroutine(SpawnOneIce());
                yield return new WaitForSeconds(SpawnTime);
            }
            else
            {
                yield return new WaitForSeconds(SpawnTime);
            }
        }
    }
    private System.Collections.IEnumerator SpawnStar()
    {
        while (GameControl.instance.isGameStart)
        {
            if (RNGMachine(StarPercent))
            {
                StartCoroutine(SpawnOneStar());
                yield return new WaitForSeconds(SpawnTime - 0.02f);
            }
            else
            {
                yield return new WaitForSeconds(SpawnTime - 0.02f);
            }
        }
    }
    private System.Collections.IEnumerator SpawnCrack()
    {
        while (GameControl.instance.isGameStart)
        {
            if (RNGMachine(CrackPercent))
            {
                StartCoroutine(SpawnOneCrack());
                yield return new WaitForSeconds(SpawnTime);
            }
            else
            {
                yield return new WaitForSeconds(SpawnTime);
            }
        }
    } 
    #endregion

    #region change percent 
    private void ControlPercent()
    {
        StartCoroutine(OilControl());
        StartCoroutine(IceControl());
        StartCoroutine(StarControl());
        StartCoroutine(CrackControl());
    }
    private System.Collections.IEnumerator OilControl()
    {
        // nextmeters starts at the current distance, so the first pass over 100 m raises the
        // chance at once. Below 100 m, Oil is held at 20. Between 100 and 1000 it gains 1, up to
        // 40, each time meters passes nextmeters, which then moves 50 ahead. Past 1000 it is set
        // to 50. At exactly 1000, none of the branches runs.
        float nextmeters = GameControl.instance.meters;
        float interval = 50f;
        while (GameControl.instance.isGameStart)
        {
            if (GameControl.instance.meters < 100)
            {
                OilPercent = 20;
            }
            else if (GameControl.instance.meters > nextmeters && GameControl.instance.meters < 1000)
            {
                nextmeters = GameControl.instance.meters + interval;
                if (OilPercent < 40)
                {
                    OilPercent += 1;
                }
            }
            else if (GameControl.instance.meters > 1000)
            {
                OilPercent = 50;
            }
            yield return null;
        }
    }
    private System.Collections.IEnumerator IceControl()
    {
        float nextmeters = GameControl.instance.meters;
        // Ice follows the same pattern with 100 m steps: 5 below 100 m, up by 1 to at most 15
        // between 100 and 1000, then 20.
        float interval = 100f;
        while (GameControl.instance.isGameStart)
        {
            if (GameControl.instance.meters < 100)
            {
                IcePresent = 5;
            }
            else if (GameControl.instance.meters > nextmeters && GameControl.instance.meters < 1000)
            {
                nextmeters = GameControl.instance.meters + interval;
                if (IcePresent < 15)
                {
                    IcePresent += 1;
                }
            }
            else if (GameControl.instance.meters > 1000)
            {
                IcePresent = 20;
            }
            yield return null;
        }
    }
    private System.Collections.IEnumerator StarControl()
    {
        float nextmeters = GameControl.instance.meters;
        float interval = 100f;
        while (GameControl.instance.isGameStart)
        {
            if (GameControl.instance.meters < 100)
            {
                // Star is 1 below 100 m and climbs to at most 5, but is set back to 3 past 1000 m.
                StarPercent = 1;
            }
            else if (GameControl.instance.meters > nextmeters && GameControl.instance.meters < 1000)
            {
                nextmeters = GameControl.instance.meters + interval;
                if (StarPercent < 5)
                {
                    StarPercent += 1;
                }
            }
            else if (GameControl.instance.meters > 1000)
            {
                StarPercent = 3;
            }
            yield return null;
        }
    }
    private System.Collections.IEnumerator CrackControl()
    {
        float nextmeters = GameControl.instance.meters;
        float interval = 100f;
        // On the first step, isFirst makes Crack jump from 0 to 5 before the usual +1. So at about
        // 100 m Crack becomes 6, then 7 near 200 m, up to 10; past 1000 it is 10. isFirst is
        // local, so each start of this loop begins afresh.
        bool isFirst = true;
        while (GameControl.instance.isGameStart)
        {
            if (GameControl.instance.meters < 100)
            {
                CrackPercent = 0;
            }
            else if (GameControl.instance.meters > nextmeters && GameControl.instance.meters < 1000)
            {
                if (isFirst)
                {
                    CrackPercent = 5;
                    isFirst = false;
                }
                nextmeters = GameControl.instance.meters + interval;
                if (CrackPercent < 10)
                {
                    CrackPercent += 1;
                }
            }
            else if (GameControl.instance.meters > 1000)
            {
                CrackPercent = 10;
            }
            yield return null;
        }
    }
    #endregion
}
