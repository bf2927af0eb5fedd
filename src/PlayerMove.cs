/*
 * Moves this object freely in world space at 6 units per second while arrow keys are held, polling
 * the keys in each FixedUpdate. The press flags mirror the keys for that step.
 */
using UnityEngine;

public class PlayerMove : MonoBehaviour
{
    public float timeToMove;
    public bool pressLeft, pressUp, pressDown, pressRight;

    // Use this for initialization
    void Start()
    {

    }

    void FixedUpdate()
    {
        LRUD();
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
    }

    void LRUD()
    {
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            pressLeft = true;
        }
        else
        {
            pressLeft = false;
        }

        if (Input.GetKey(KeyCode.UpArrow))
        {
            pressUp = true;
        }
        else
        {
            pressUp = false;
        }

        if (Input.GetKey(KeyCode.DownArrow))
        {
            pressDown = true;
        }
        else
        {
            pressDown = false;
        }

        if (Input.GetKey(KeyCode.RightArrow))
        {
            pressRight = true;
        }
        else
        {
            pressRight = false;
        }

        //move position
        float speed = 6.0f;
        // Directions add up. Left with right cancels out, and two perpendicular keys move
        // diagonally at about 8.5 units per second (6 × √2).
        if (pressLeft)
        {
            // Inside FixedUpdate, Time.deltaTime returns the fixed timestep, so each step moves 6
            // × fixedDeltaTime.
            transform.Translate(Vector2.left * speed * Time.deltaTime, Space.World);
        }
        if (pressUp)
        {
            transform.Translate(Vector2.up * speed * Time.deltaTime, Space.World);
        }
        if (pressDown)
        {
            transform.Translate(Vector2.down * speed * Time.deltaTime, Space.World);
        }
        if (pressRight)
        {
            transform.Translate(Vector2.right * speed * Time.deltaTime, Space.World);
        }
    }
}
