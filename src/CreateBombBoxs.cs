/*
 * Every CreateTime seconds, while the static create flag is true, spawns a pooled bomb box at a
 * random point over a rectangle, with at most 300 tracked at once. Any TimeBomb that enters the
 * trigger, or is passed to Destroy, is despawned and removed from the list.
 */
using UnityEngine;
using System.Collections.Generic;
using Lean;
using Chronos;

public class CreateBombBoxs : MonoBehaviour
{
    public GameObject box;

    List<GameObject> clones = new List<GameObject>();

    public float CreateTime = 1;
    public Transform P1, P2, P3, P4;
    Vector3 position;

    public float BombTime = 5;

    /// <summary>
    /// Static, so other code can stop spawning; Start sets it back to true on each load.
    /// </summary>
    public static bool create = true;

    // Use this for initialization
    void Start()
    {
        create = true;

        InvokeRepeating("Create", 0, CreateTime);

    }

    void OnTriggerStay(Collider coll)
    {
        if (coll.tag == "TimeBomb")
        {
            clones.Remove(coll.gameObject);
            LeanPool.Despawn(coll.gameObject, 0);
        }
    }

    public void Destroy(GameObject go)
    {
        clones.Remove(go);
        LeanPool.Despawn(go, 0);
    }

    void Create()
    {
        Clock MyClock = Timekeeper.instance.Clock("TimeBomb");


        if (clones.Count < 300 && create == true)
        {
            // x is drawn between P3 and P4, z between P1 and P2, and the height is P1's.
            position = new Vector3(Random.Range(P3.position.x, P4.position.x), P1.position.y, Random.Range(P1.position.z, P2.position.z));
            // Written to the static STimeBomb field just before each spawn.
            STimeBomb.timeAll = BombTime;
            GameObject clone = LeanPool.Spawn(box, position, Quaternion.identity);
            clones.Add(clone);
        }

    }

    // Update is called once per frame
    void Update()
    {

    }
}
