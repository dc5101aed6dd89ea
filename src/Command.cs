/*
 * A replayable action bound to a unit, which callers may reassign before calling Execute.
 */
using UnityEngine;

public abstract class Command
{
    public Character unit;
    public Command(Character u)
    {
        unit = u;
    }
    public abstract void Execute();
}
