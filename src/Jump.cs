/*
 * Sets the unit's velocity straight up at 10, which discards any horizontal velocity.
 */
using UnityEngine;

public class Jump : Command
{
    int jump_height;

    public Jump(Character unit) : base(unit)
    {
        jump_height = 10;
    }
    public override void Execute()
    {
        unit.rb.velocity = Vector2.up * jump_height;
    }
}
