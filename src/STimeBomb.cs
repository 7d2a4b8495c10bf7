using UnityEngine;

public class STimeBomb : MonoBehaviour {

    /// <summary>
    /// The fuse in seconds for the next bomb spawned. CreateBombBoxs sets it to its BombTime just
    /// before each spawn.
    /// </summary>
    public static float timeAll;
}
