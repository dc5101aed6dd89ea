/*
 * Moves the unit sideways by direction × speed × deltaTime, so direction 0 records an idle step.
 */
using UnityEngine;

public class Move : Command
{
    int direction;
    public Move(Character unit, int direction) : base(unit)
    {
        this.direction = direction;
    }
    public override void Execute()
    {
        unit.transform.Translate(new Vector3(direction * unit.speed * Time.deltaTime, 0, 0));
    }
}
