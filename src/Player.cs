/*
 * On each physics step, reads input, runs a Move command even when idle, and runs a Jump if one is
 * allowed. Both commands are appended to actions so clones can replay them step for step.
 * Collisions with objects tagged Ground or Clone toggle can_jump.
 */
using UnityEngine;

public class Player : Character
{
    InputHandler input = new InputHandler();
    private void FixedUpdate()
    {
        Move();
        CheckJump();
        FixRotation();
    }
    private void Move()
    {
        Command command = new Move(this, input.GetMove());
        actions.Add(command);
        command.Execute();
    }
    private void CheckJump()
    {
        if (input.GetJump(can_jump))
        {
            Command command = new Jump(this);
            actions.Add(command);
            command.Execute();
        }
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        Debug.Log("floor entered");
        if (collision.transform.tag == "Ground" || collision.transform.tag == "Clone")
        {
            can_jump = true;
        }
    }

    /// <summary>
    /// Leaving any one of several touching surfaces clears the flag, and Stay sets it again on the
    /// next step.
    /// </summary>
    private void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.transform.tag == "Ground" || collision.transform.tag == "Clone")
        {
            can_jump = false;
        }
    }

    private void OnCollisionStay2D(Collision2D collision)
    {
        if (collision.transform.tag == "Ground" || collision.transform.tag == "Clone")
        {
            can_jump = true;
        }
    }
}
