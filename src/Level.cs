/*
 * Runs the record-and-replay loop. Pressing Space hands the player's recorded command list to a
 * new clone, destroys the player, rewinds every clone to the spawn point and spawns a fresh
 * player.
 */
using System.Collections.Generic;
using UnityEngine;

public class Level : MonoBehaviour
{
    public GameObject spawn_point;
    public GameObject player_prefab;
    public GameObject clone_prefab;
    List<GameObject> clones = new List<GameObject>();
    GameObject player;
    private void Start()
    {
        StartLevel();
    }
    private void StartLevel()
    {
        foreach (GameObject clone in clones)
        {
            // Resetting command_num restarts each clone's replay from its first command.
            clone.GetComponent<Clone>().command_num = 0;
            clone.transform.position = spawn_point.transform.position;
            clone.GetComponent<Clone>().rb.velocity = Vector2.zero;
        }
        player = Instantiate(player_prefab, spawn_point.transform.position, Quaternion.identity);
    }
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            CreateClone();
        }
    }
    private void CreateClone()
    {
        GameObject clone = Instantiate(clone_prefab, spawn_point.transform.position, Quaternion.identity);
        // The list reference is shared rather than copied, and the destroyed player stops adding
        // to it.
        clone.GetComponent<Clone>().actions = player.GetComponent<Player>().actions;
        clones.Add(clone);
        Destroy(player);
        StartLevel();
    }
}
