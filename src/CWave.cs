/*
 * Spawns a repeating burst of dots and tints the hart image, both driven by _CPlayerAStar.done.
 * Awake starts an endless coroutine that spawns eighteen dots at the first path point, two from
 * each of nine prefabs, spaced t seconds apart. After each burst it rests for a gap that grows as
 * done falls. Update sets the image's alpha every frame from the same done thresholds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CWave : MonoBehaviour
{

    /// <summary>
    /// Only element 0 is used, as the spawn point for every dot.
    /// </summary>
    public GameObject[] indexPeth;
    /// <summary>
    /// Needs at least nine entries, since indices 0 through 8 are each spawned twice per cycle.
    /// </summary>
    public GameObject[] DotPrefab;
    public CPlayerAStar _CPlayerAStar;
    public Image hart;
    
    /// <summary>
    /// Delay between consecutive dots in one burst; the 17 gaps of 0.07 s make each burst last
    /// about 1.19 s.
    /// </summary>
    float t = 0.07f;

    /// <summary>
    /// Starting the coroutine in Awake makes it run before Start and keep going for the life of
    /// this component.
    /// </summary>
    void Awake()
    {
        StartCoroutine(makeDot());
    }

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The alpha follows bands of done: above 30 gives 1, 20 to 30 gives 0.8, 10 to 20 gives
        // 0.6, and 10 or less (including negatives) gives 0.4; the colour itself stays pure red.
        if (_CPlayerAStar.done > 30f)
        {
            hart.color = new Color(1, 0, 0, 1);
        }
        else if (_CPlayerAStar.done <= 30f && _CPlayerAStar.done > 20f)
        {
            hart.color = new Color(1, 0, 0, 0.8f);
        }
        else if (_CPlayerAStar.done <= 20f && _CPlayerAStar.done > 10f)
        {
            hart.color = new Color(1, 0, 0, 0.6f);
        }
        else
        {
            hart.color = new Color(1, 0, 0, 0.4f);
        }
    }

    IEnumerator makeDot()
    {
        while(true)
        {
            // A fixed half-second pause opens every cycle before the first dot.
            yield return new WaitForSeconds(0.5f);
            Instantiate(DotPrefab[0], indexPeth[0].transform.position, Quaternion.identity);
            yield return new WaitForSeconds(t);

            Instantiate(DotPrefab[0], indexPeth[0].transform.position, Quaternion.identity);
            yield return new WaitForSeconds(t);

            // The sound plays twice per cycle, here before the first DotPrefab[1] and again before
            // the first DotPrefab[8].
            SoundManager.instance.PlaySound3();
            Instantiate(DotPrefab[1], indexPeth[0].transform.position, Quaternion.identity);
            yield return new WaitForSeconds(t);

            Instantiate(DotPrefab[1], indexPeth[0].transform.position, Quaternion.identity);
            yield return new WaitForSeconds(t);

            Instantiate(DotPrefab[2], indexPeth[0].transform.position, Quaternion.identity);
            yield return new WaitForSeconds(t);

            Instantiate(DotPrefab[2], indexPeth[0].transform.position, Quaternion.identity);
            yield return new WaitForSeconds(t);

            Instantiate(DotPrefab[3], indexPeth[0].transform.position, Quaternion.identity);
            yield return new WaitForSeconds(t);

            Instantiate(DotPrefab[3], indexPeth[0].transform.position, Quaternion.identity);
            yield return new WaitForSeconds(t);

            Instantiate(DotPrefab[4], indexPeth[0].transform.position, Quaternion.identity);
            yield return new WaitForSeconds(t);

            Instantiate(DotPrefab[4], indexPeth[0].transform.position, Quaternion.identity);
            yield return new WaitForSeconds(t);

            Instantiate(DotPrefab[5], indexPeth[0].transform.position, Quaternion.identity);
            yield return new WaitForSeconds(t);

            Instantiate(DotPrefab[5], indexPeth[0].transform.position, Quaternion.identity);
            yield return new WaitForSeconds(t);

            Instantiate(DotPrefab[6], indexPeth[0].transform.position, Quaternion.identity);
            yield return new WaitForSeconds(t);

            Instantiate(DotPrefab[6], indexPeth[0].transform.position, Quaternion.identity);
            yield return new WaitForSeconds(t);

            Instantiate(DotPrefab[7], indexPeth[0].transform.position, Quaternion.identity);
            yield return new WaitForSeconds(t);

            Instantiate(DotPrefab[7], indexPeth[0].transform.position, Quaternion.identity);
            yield return new WaitForSeconds(t);

            SoundManager.instance.PlaySound3();
            Instantiate(DotPrefab[8], indexPeth[0].transform.position, Quaternion.identity);
            yield return new WaitForSeconds(t);

            Instantiate(DotPrefab[8], indexPeth[0].transform.position, Quaternion.identity);

            // The rest uses the same bands as Update; for example, done = 25 waits 3 s, so a full
            // cycle is 0.5 + 1.19 + 3 ≈ 4.69 s, and lower done values stretch the wait up to 7 s.
            if (_CPlayerAStar.done > 30f)
            {
                yield return new WaitForSeconds(1f);
            }
            else if (_CPlayerAStar.done <= 30f && _CPlayerAStar.done > 20f)
            {
                yield return new WaitForSeconds(3f);
            }
            else if (_CPlayerAStar.done <= 20f && _CPlayerAStar.done > 10f)
            {
                yield return new WaitForSeconds(5f);
            }
            else
            {
                yield return new WaitForSeconds(7f);
            }
        }
    }
}
