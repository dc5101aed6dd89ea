/*
 * Base for controllable bodies: it caches the Rigidbody2D in Awake so commands can set velocity,
 * and it keeps a command list.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class Character : MonoBehaviour
{
    public int speed;
    public bool can_jump;
    public Rigidbody2D rb;
    public List<Command> actions = new List<Command>();
    public void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
    }
    public void FixRotation()
    {
        transform.rotation = Quaternion.identity;
    }
}
