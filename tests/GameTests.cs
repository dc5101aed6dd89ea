/*
 * Exercises the game through Host alone. Each test rebuilds the scene, feeds Step lines of key and
 * contact words, and reads positions, velocities and recorded actions back through
 * FindObjectOfType.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// One class: its tests share the scene, so they run one at a time.
public class GameTests
{
    const float spawn_x = -4;
    static Player player => Object.FindObjectOfType<Player>();

    [Fact]
    public void LevelStartsWithOnePlayerAtTheSpawnPoint()
    {
        Host.BuildScene();
        Assert.IsType<Player>(Assert.Single(Object.FindObjectsOfType<Character>()));
        Assert.Equal(spawn_x, player.transform.position.x);
    }

    [Fact]
    public void RightAndLeftMoveATenthAStepAndLeftWins()
    {
        Host.BuildScene();
        Host.Step("right");
        // The comparison is to four decimal places because float positions do not sum exactly.
        Assert.Equal(spawn_x + 0.1, player.transform.position.x, 4);
        Host.Step("left");
        // The trace is spawn + 0.1 after right, back to spawn after left, then spawn − 0.1 when
        // both keys are held, which shows that left wins.
        Host.Step("left right");
        Assert.Equal(spawn_x - 0.1, player.transform.position.x, 4);
    }

    [Fact]
    public void UpJumpsOnlyWhileTouchingGroundOrAClone()
    {
        Host.BuildScene();
        Host.Step("up ground");
        Assert.Equal(new Vector2(0, 10), player.rb.velocity);
        // Without the ground word the player receives an exit message, so holding up again must
        // not record a second Jump.
        Host.Step("up");
        Assert.Single(player.actions.OfType<Jump>());
        Host.Step("space");
        // Touching a clone permits a jump just as ground does.
        Host.Step("up clone");
        Assert.Equal(new Vector2(0, 10), player.rb.velocity);
    }

    [Fact]
    public void SpaceMakesACloneThatReplaysTheRunFromTheSpawnPoint()
    {
        Host.BuildScene();
        Host.Step("right up ground");
        Host.Step("right");
        // After space, both the new clone and the player start at the spawn point with the
        // player's recording emptied.
        Host.Step("space");
        Clone first = Object.FindObjectOfType<Clone>();
        Assert.Equal(spawn_x, first.transform.position.x);
        Assert.Equal(spawn_x, player.transform.position.x);
        Assert.Empty(player.actions);
        for (int i = 0; i < 2; i++)
        {
            Host.Step("");
        }
        // The two empty steps let the clone replay the two recorded right moves: spawn + 0.2.
        Assert.Equal(spawn_x + 0.2, first.transform.position.x, 4);
        // A second space resets the existing clone to the spawn point with zero velocity.
        Host.Step("space");
        Assert.Equal(spawn_x, first.transform.position.x);
        Assert.Equal(Vector2.zero, first.rb.velocity);
    }

    [Fact]
    public void CharactersAreUprightAfterTheirNextStep()
    {
        Host.BuildScene();
        Host.Step("space");
        Character[] characters = Object.FindObjectsOfType<Character>();
        foreach (Character c in characters)
        {
            // This tilts every character so that the next step must restore the identity rotation.
            c.transform.rotation = new Quaternion(0, 0, 0.38f, 0.92f);
        }
        Host.Step("");
        Assert.All(characters, c => Assert.Equal(Quaternion.identity, c.transform.rotation));
    }
}
