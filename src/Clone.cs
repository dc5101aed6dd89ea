using UnityEngine;

public class Clone : Character
{
    public int command_num;
    private void FixedUpdate()
    {
        FixRotation();
        DoCommands();
    }
    private void DoCommands()
    {
        if (command_num < actions.Count)
        {
            Command c = actions[command_num];
            c.unit = this;
            c.Execute();
        }
        // The counter keeps rising after the recording ends, so a finished clone issues no further
        // commands.
        command_num += 1;
        // A Jump recorded with the Move before it replays in the same step.
        if (command_num < actions.Count && actions[command_num] is Jump)
        {
            DoCommands();
        }
    }
}
