/*
 * Moves the player one tile at a time with the arrow keys, runs a countdown and advances levels.
 * Update turns a held key into the neighbouring tile position and SelectMoveNode checks the
 * collider there. MoveStart and MoveStartCoroutine then slide the player over 0.1 s while
 * _isMoving blocks further input. Reaching a final tile raises WinCount, adds time and rebuilds
 * the map. Three wins stop the timer and open the pop-up, and running out of time loads the Deth
 * scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CPlayerAStar : MonoBehaviour
{
    public CTileManager _tileManager;
    private PathFindSolver<CPathNode, object> _aStar;
    private IEnumerable<CPathNode> _pathNodes;
    private bool _isMoving = false;
    public Vector2 wp = Vector2.zero;
    Vector2 startPosition = Vector2.zero;
    Vector2 tPositon = Vector2.zero;

    public int WinCount = 0;

    public Text watch;  //시간 표시 오브젝트
    /// <summary>
    /// Seconds left on the countdown. TimeCo lowers it every frame, and each cleared level adds 10.
    /// </summary>
    public float done = 40.0f;   //시간


    // Use this for initialization
    private void Start()
    {
        // Started by name so that Update can stop it by the same name.
        StartCoroutine("TimeCo");
    }
    // Update is called once per frame
    private void Update()
    {
        // All input waits until the current one-tile slide ends.
        if (_isMoving)
            return;
        //게임 끝나는 부분
        if (WinCount >= 3)
        {
            //게임 곹나면 시간 측정 멈추고
            StopCoroutine("TimeCo");

            //마지막 장식 이미지 성공시 표시
            _tileManager.winImage[2].SetActive(true);

            //이벤트 공지 창 오픈
            _tileManager.OpenPopUp();
        }
        else
        {
            if (WinCount == 1)
            {
                //첫번째 장식 이미지 성공시 표시
                _tileManager.winImage[0].SetActive(true);
            }
            if (WinCount == 2)
            {
                //두번째 장식 이미지 성공시 표시
                _tileManager.winImage[1].SetActive(true);
            }
            if (Input.GetKey(KeyCode.LeftArrow))
            {
                Vector3 tScale = transform.localScale;
                // A negative x scale mirrors the sprite to face left, and the right-arrow branch
                // restores the positive value.
                tScale.x = -Mathf.Abs(tScale.x);
                transform.localScale = tScale;
                wp = new Vector2(transform.position.x - _tileManager._tileSize, transform.position.y);
                SelectMoveNode(wp);
            }
            if (Input.GetKey(KeyCode.RightArrow))
            {
                Vector3 tScale = transform.localScale;
                tScale.x = Mathf.Abs(tScale.x);
                transform.localScale = tScale;
                wp = new Vector2(transform.position.x + _tileManager._tileSize, transform.position.y);
                SelectMoveNode(wp);
            }
            if (Input.GetKey(KeyCode.UpArrow))
            {
                wp = new Vector2(transform.position.x, transform.position.y + _tileManager._tileSize);
                SelectMoveNode(wp);
            }

            if (Input.GetKey(KeyCode.DownArrow))
            {
                wp = new Vector2(transform.position.x, transform.position.y - _tileManager._tileSize);
                SelectMoveNode(wp);
            }
        }
    }

    IEnumerator TimeCo()
    {
        while (true)
        {
            if (done>0)
            {
                done -= Time.deltaTime;
                // The format keeps two decimals but drops a leading zero, so 39.5 shows as 39.50
                // and 0.5 as .50.
                string distance = string.Format("{0:#.00}", done);
                watch.text = "" + distance +" sec";
                
            }
            else
            {
                SceneManager.LoadScene("Deth");
            }
            yield return null;

        }

    }
    public void SelectMoveNode(Vector2 ipPosition)
    {
        Collider2D col = Physics2D.OverlapPoint(ipPosition);
        // With no collider at the target point, the player does not move.
        if (col == null)
        {
            return;
        }
        
        // lv is set to the new WinCount and CreateTiles then increments it. After the first win lv
        // goes from 1 to 2, and the CTileInfo2 map is loaded.
        if (col.tag == "final")
        {
            WinCount ++;
            _tileManager.lv = WinCount;
            done += 10;
            MoveStart(new Vector2(0, 12.16f));

            _tileManager.CreateTiles();
        }
        // The player moves only onto colliders with this tag, landing on the collider's own
        // position. Other tags are ignored.
        if (col.tag == "fuck")
        {
            MoveStart(col.transform.position);
        }
    }

    public void MoveStart(Vector2 targetPosition)
    {
        if (_isMoving)
            return;

        _isMoving = true;
        startPosition = transform.position;
        tPositon = targetPosition;
        // The coroutine is started by name without arguments, so the endpoints travel through
        // startPosition and tPositon.
        StartCoroutine("MoveStartCoroutine");
    }

    IEnumerator MoveStartCoroutine()
    {
        // Waiting on the nested coroutine keeps _isMoving true for the whole 0.1 s slide.
        yield return StartCoroutine(GameObjectMoveCoroutine(transform, startPosition, tPositon, 0.1f));
        _isMoving = false;
    }

    IEnumerator GameObjectMoveCoroutine(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
    {
        float i = 0.0f;
        float Value = 1.0f / time;

        while (i < 1.0f)
        {
            //유니티 방식
            i += Time.deltaTime * Value;
            thisTransform.position = Vector3.Lerp(startPos, endPos, i);
            yield return null;
        }
    }
}
