/*
 * Reads the arrow keys on each call and turns them into a move direction and a jump flag.
 */
using UnityEngine;

public class InputHandler
{
    public int GetMove()
    {
        // Left takes priority when both arrows are held, so the result is -1.
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            return -1;
        }
        else if (Input.GetKey(KeyCode.RightArrow))
        {
            return 1;
        }
        else
        {
            return 0;
        }
    }

    public bool GetJump(bool can_jump)
    {
        if (can_jump && Input.GetKey(KeyCode.UpArrow))
        {
            return true;
        }
        else {
            return false;
        }
    }
}
