/*
 * Keeps a public integer speed, reached through the static instance that Awake sets.
 */
using UnityEngine;

public class selectmode : MonoBehaviour
{
    public static selectmode instance;
    public int speed;

    void Awake()
    {
        instance = this;
    }
}
