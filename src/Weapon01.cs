/*
 * Aims this object at whatever the mouse ray hits, and on a right-click on a collider tagged Aim,
 * Wind, Convey, Water or TimeBomb it freezes the matching Chronos clock for a while. Update sets
 * that clock's localTimeScale to 0 and starts a once-a-second Wait1 to Wait5 countdown that sets
 * it back to 1. The shared static future makes each new freeze one second longer than the one
 * before, on any clock. Releasing the right button while the ray hits something plays a sound and
 * briefly spawns a pooled blue particle at the Point child.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Lean;
using Chronos;

public class Weapon01 : MonoBehaviour
{
    /// <summary>
    /// Shared by every instance and only ever raised in this class, so it grows by one with each
    /// freeze and sets how long the next countdown lasts.
    /// </summary>
    public static float future = 1;
    /// <summary>
    /// Raised together with future on every freeze.
    /// </summary>
    public static float i_future = 2;
    /// <summary>
    /// Start resets past to 1 but leaves future as it is.
    /// </summary>
    public static float past = 1;
    /// <summary>
    /// Per-clock rewind steps for Wait01 to Wait05, copied from past when the instance is created,
    /// before Start runs.
    /// </summary>
    private float p01=past;
    private float p02=past;
    private float p03=past;
    private float p04=past;
    private float p05=past;
    /// <summary>
    /// Per-clock countdowns for Wait1 to Wait5; Update overwrites each one when its tag is clicked.
    /// </summary>
    private float f01=future;
    private float f02=future;
    private float f03=future;
    private float f04=future;
    private float f05=future;

    Ray ray;
    RaycastHit hit;

    Transform m_Transform;
    Transform m_Point;
    LineRenderer m_LineRenderer;

    public ParticleSystem m_bluep;
    public ParticleSystem m_greenp;

    List<ParticleSystem> Blueclones = new List<ParticleSystem>();
    List<ParticleSystem> Greenclones = new List<ParticleSystem>();
    /// <summary>
    /// Fully transparent, so the aim line stays hidden except while Explosion shows it red.
    /// </summary>
    public Color none = new Color(0, 0, 0, 0);
    public Color greenBlue = new Color(0, 246.0f / 255.0f, 1);
    private AudioSource m_sound;
    private AudioSource m_sound1;

    void Start() {
        past = 1;
        // Expects at least two AudioSource components: the first is the shot sound and the second
        // the explosion sound, which stays muted until Explosion plays it.
        var sounds = gameObject.GetComponents<AudioSource>();
        m_sound = sounds[0];
        m_sound.volume = 0.3f;
        m_sound1 = sounds[1];
        m_sound1.mute = true;
        m_Transform = gameObject.GetComponent<Transform>();
        // The child named Point is where the aim line starts and where particles spawn.
        m_Point = m_Transform.FindChild("Point");
        m_LineRenderer = m_Point.gameObject.GetComponent<LineRenderer>();
        m_LineRenderer.SetColors(none, none);
    }

    /// <summary>
    /// Plays the shot sound and keeps a pooled green particle at Point for 1.2 seconds, listed in
    /// Greenclones while alive, then returns it to the pool.
    /// </summary>
    IEnumerator sound0()
    {
        m_sound.Play();
        ParticleSystem clone = LeanPool.Spawn(m_greenp, m_Point.GetComponent<Transform>().position, m_Point.GetComponent<Transform>().rotation);
        Greenclones.Add(clone);
        yield return new WaitForSeconds(1.2f);
        Greenclones.Remove(clone);
        LeanPool.Despawn(clone, 0);
    }
    /// <summary>
    /// Same as sound0 but with the blue particle and Blueclones; Update starts it by name.
    /// </summary>
    IEnumerator sound1()
    {
        m_sound.Play();
        ParticleSystem clone = LeanPool.Spawn(m_bluep, m_Point.GetComponent<Transform>().position, m_Point.GetComponent<Transform>().rotation);
        Blueclones.Add(clone);
        yield return new WaitForSeconds(1.2f);
        Blueclones.Remove(clone);
        LeanPool.Despawn(clone, 0);
    }
    /// <summary>
    /// Waits past seconds, then lowers the shared past by one.
    /// </summary>
    IEnumerator Wait()
    {
        yield return new WaitForSeconds(past);
        past -= 1;
    }

    /// <summary>
    /// Steps the Enemies clock once per call: with p01 at 1, the first call sets localTimeScale to
    /// -1 and p01 to 0, and every later call sets the scale back to 1.
    /// </summary>
    public void Wait01()
    {
        Clock r = Timekeeper.instance.Clock("Enemies");
        if (p01 == 0)
        {
            r.localTimeScale = 1f;
        }
        else
        {
            r.localTimeScale = -p01;
            p01 -= 1;
        }
    }
    /// <summary>
    /// Same stepping as Wait01 for the Wind clock; Wait03 to Wait05 do the same for Convey, Water
    /// and TimeBomb.
    /// </summary>
    public void Wait02()
    {
        Clock r = Timekeeper.instance.Clock("Wind");
        if (p02 == 0)
        {
            r.localTimeScale = 1f;
        }
        else
        {
            r.localTimeScale = -p02;
            p02 -= 1;
        }
    }
    public void Wait03()
    {
        Clock r = Timekeeper.instance.Clock("Convey");
        if (p03 == 0)
        {
            r.localTimeScale = 1f;
        }
        else
        {
            r.localTimeScale = -p03;
            p03 -= 1;
        }
    }
    public void Wait04()
    {
        Clock r = Timekeeper.instance.Clock("Water");
        if (p04 == 0)
        {
            r.localTimeScale = 1f;
        }
        else
        {
            r.localTimeScale = -p04;
            p04 -= 1;
        }
    }
    public void Wait05()
    {
        Clock r = Timekeeper.instance.Clock("TimeBomb");
        if (p05 == 0)
        {
            r.localTimeScale = 1f;
        }
        else
        {
            r.localTimeScale = -p05;
            p05 -= 1;
        }
    }

    /// <summary>
    /// Flashes the aim line red for half a second; the explosion sound is unmuted and played only
    /// once more than a second has passed since startup.
    /// </summary>
    IEnumerator Explosion()
    {
        if (Time.time>1)
        {
            m_sound1.mute = false;
            m_sound1.Play();
        }
        m_LineRenderer.SetColors(Color.red, Color.red);
        yield return new WaitForSeconds(0.5f);
        m_LineRenderer.SetColors(none, none);
    }

    /// <summary>
    /// Called every second by InvokeRepeating from Update. Example: the first freeze sets f01 to 2,
    /// calls at 0, 1 and 2 seconds bring it to -1, and the call at 3 seconds sets Enemies back to
    /// 1. It then keeps setting 1 every second until the next Aim click cancels it.
    /// </summary>
    public void Wait1()
    {
        Clock r = Timekeeper.instance.Clock("Enemies");
        if (f01 < 0)
        {
            r.localTimeScale = 1f;
        }
        else
        {
            f01 -= 1;
        }
    }
    /// <summary>
    /// Same countdown as Wait1 for the Wind clock; Wait3 to Wait5 do it for Convey, Water and
    /// TimeBomb.
    /// </summary>
    public void Wait2()
    {
        Clock r = Timekeeper.instance.Clock("Wind");
        if (f02 < 0)
        {
            r.localTimeScale = 1f;
        }
        else
        {
            f02 -= 1;
        }
    }
    public void Wait3()
    {
        Clock r = Timekeeper.instance.Clock("Convey");
        if (f03 < 0)
        {
            r.localTimeScale = 1f;
        }
        else
        {
            f03 -= 1;
        }
    }
    public void Wait4()
    {
        Clock r = Timekeeper.instance.Clock("Water");
        if (f04 < 0)
        {
            r.localTimeScale = 1f;
        }
        else
        {
            f04 -= 1;
        }
    }
    public void Wait5()
    {
        Clock r = Timekeeper.instance.Clock("TimeBomb");
        if (f05 < 0)
        {
            r.localTimeScale = 1f;
        }
        else
        {
            f05 -= 1;
        }
    }

    void Update()
    {
        Clock enemies = Timekeeper.instance.Clock("Enemies");
        Clock wind = Timekeeper.instance.Clock("Wind");
        Clock convey = Timekeeper.instance.Clock("Convey");
        Clock water = Timekeeper.instance.Clock("Water");
        Clock timeBomb = Timekeeper.instance.Clock("TimeBomb");

        ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        // Nothing below runs while the game is paused or while the mouse ray hits no collider, so
        // clicks and releases are ignored then.
        if (Physics.Raycast(ray, out hit) && !GamePlayManager.gamePause)
        {
            m_Transform.LookAt(hit.point);
            Debug.DrawLine(m_Point.position, hit.point, Color.red);
            m_LineRenderer.SetPosition(0, m_Point.position);
            m_LineRenderer.SetPosition(1, hit.point);

            // Cancelling both methods first keeps an earlier countdown or rewind step from
            // changing this clock during the new freeze.
            if (hit.collider.tag == "Aim" && Input.GetMouseButtonDown(1))
            {
                CancelInvoke("Wait01");
                CancelInvoke("Wait1");
                i_future += 1;
                future += 1;
                enemies.localTimeScale = 0f;
                f01 = Mathf.Floor(future);
                // A delay of 0 runs the first countdown step in this frame, then once a second.
                InvokeRepeating("Wait1", 0, 1);
            }
            // The Wind, Convey, Water and TimeBomb branches repeat the Aim steps on their own
            // clock and counter.
            if (hit.collider.tag == "Wind" && Input.GetMouseButtonDown(1))
            {
                CancelInvoke("Wait2");
                CancelInvoke("Wait02");
                i_future += 1;
                future += 1;
                wind.localTimeScale = 0f;
                f02 = Mathf.Floor(future);
                InvokeRepeating("Wait2", 0, 1);
            }
            if (hit.collider.tag == "Convey" && Input.GetMouseButtonDown(1))
            {
                CancelInvoke("Wait3");
                CancelInvoke("Wait03");
                i_future += 1;
                future += 1;
                convey.localTimeScale = 0f;
                f03 = Mathf.Floor(future);
                InvokeRepeating("Wait3", 0, 1);
            }
            if (hit.collider.tag == "Water" && Input.GetMouseButtonDown(1))
            {
                CancelInvoke("Wait4");
                CancelInvoke("Wait04");
                i_future += 1;
                future += 1;
                water.localTimeScale = 0f;
                f04 = Mathf.Floor(future);
                InvokeRepeating("Wait4", 0, 1);
            }
            if (hit.collider.tag == "TimeBomb" && Input.GetMouseButtonDown(1))
            {
                CancelInvoke("Wait5");
                CancelInvoke("Wait05");
                i_future += 1;
                future += 1;
                timeBomb.localTimeScale = 0f;
                f05 = Mathf.Floor(future);
                InvokeRepeating("Wait5", 0, 1);
            }
            else if (Input.GetMouseButtonUp(1))
            {
                StartCoroutine("sound1");
            }
        }
    }
}
