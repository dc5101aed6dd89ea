/*
 * Drives the game without an editor or real physics. BuildScene resets the stub engine and the
 * contact list, builds a Ground object and a Level that holds a spawn point and two prefabs, then
 * sends Start to every object in the scene. Main feeds each input line to Step, which turns some
 * words into collision messages to the player and others into held keys before running one frame.
 * Print then writes every Character's state. The contacts list carries over between steps, so each
 * collision message depends on the previous step's contacts.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

// Builds the scene, as the editor would, and runs one physics step per line of input.
public static class Host
{
    static readonly string[] key_words = { "left", "right", "up", "space" };
    static readonly KeyCode[] key_codes = { KeyCode.LeftArrow, KeyCode.RightArrow, KeyCode.UpArrow, KeyCode.Space };
    static GameObject ground;
    static List<GameObject> contacts = new List<GameObject>();

    // A fresh scene whose Level has spawned the player.
    public static void BuildScene()
    {
        Engine.NewScene();
        // Clearing here keeps objects from an earlier scene from receiving an exit message on the
        // first step.
        contacts.Clear();
        ground = new GameObject { tag = "Ground" };
        Level level = new GameObject().AddComponent<Level>();
        level.spawn_point = new GameObject();
        level.spawn_point.transform.position = new Vector3(-4, 1, 0);
        level.player_prefab = Prefab<Player>("Player");
        level.clone_prefab = Prefab<Clone>("Clone");
        Engine.StartAll();
    }

    /// <summary>
    /// Created as assets, the prefabs never appear in FindObjectsOfType, so Print and the tests see
    /// only spawned characters.
    /// </summary>
    static GameObject Prefab<T>(string tag) where T : Character
    {
        GameObject prefab = new GameObject(asset: true) { tag = tag };
        prefab.AddComponent<Rigidbody2D>();
        prefab.AddComponent<T>().speed = 5;
        return prefab;
    }

    // The words ground and clone stand in for the physics engine's collisions of the player.
    public static void Step(string line)
    {
        string[] words = line.Split(' ');
        Player player = Object.FindObjectOfType<Player>();
        // Only the first Clone found is a candidate. Tags are lowercased before matching, so the
        // word ground matches the tag Ground, and an absent clone is dropped as null.
        List<GameObject> now = new[] { ground, Object.FindObjectOfType<Clone>()?.gameObject }
            .Where(other => other != null && words.Contains(other.tag.ToLower())).ToList();
        foreach (GameObject other in contacts.Union(now))
        {
            // If the previous step had Ground and this one has none, the player gets Exit. If
            // Ground is new, it gets Enter. If Ground is in both, it gets Stay.
            string message = !now.Contains(other) ? "OnCollisionExit2D" : contacts.Contains(other) ? "OnCollisionStay2D" : "OnCollisionEnter2D";
            player.gameObject.SendMessage(message, new Collision2D { transform = other.transform });
        }
        // This must run after the loop, because the loop reads the previous step's list.
        contacts = now;
        // Each entry in key_words pairs by index with the entry in key_codes, so "left up" holds
        // LeftArrow and UpArrow. Unknown words and contact words hold no key.
        Engine.Frame(key_codes.Where((key, i) => words.Contains(key_words[i])));
    }

    static void Main()
    {
        BuildScene();
        Print(0);
        // The loop ends when ReadLine returns null at end of input. Step 0 prints the state before
        // any input.
        for (int step = 1; System.Console.ReadLine() is string line; step++)
        {
            Step(line);
            Print(step);
        }
    }

    static void Print(int step)
    {
        foreach (Character c in Object.FindObjectsOfType<Character>())
        {
            System.Console.WriteLine($"{step} {c.tag} x={c.transform.position.x:0.00} velocity=({c.rb.velocity.x:0.00}, {c.rb.velocity.y:0.00}) can_jump={c.can_jump}");
        }
    }
}
