/*
 * Counts hits from objects tagged Player, Aim or LiftBox in a static counter and makes things
 * worse on each hit. The second, third and fourth hits lower the target frame rate to 20, 10 and 5
 * and switch between three sounds. Once the count passes max, it turns on the player's
 * NoiseAndScratches effect and quits the application after a fixed wait.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Chronos;
using UnityEngine.PostProcessing;
using UnityStandardAssets.ImageEffects;

public class Bug : MonoBehaviour {

    public GameObject player;
    NoiseAndScratches noise;
    AudioSource m_sound0, m_sound1, m_sound2;

    public float max = 3;
    /// <summary>
    /// Static, so its value outlives the scene; Start resets it to 1 so that each load begins at
    /// the first step.
    /// </summary>
    public static float num = 1;

    // Use this for initialization
    void Start()
    {
        num = 1;
        // Needs at least three AudioSource components on this object; their order decides which
        // sound plays at each step.
        AudioSource[] audios = this.gameObject.GetComponents<AudioSource>();
        m_sound0 = audios[0];
        m_sound1 = audios[1];
        m_sound2 = audios[2];
    }
	
	// Update is called once per frame
	void Update () {

    }

    IEnumerator ShutDown()
    {
        noise = player.GetComponent<NoiseAndScratches>();
        noise.enabled = true;
        yield return new WaitForSeconds(11.58f);
        Application.Quit();
    }

    void OnTriggerEnter(Collider coll)
    {
        if (coll.tag == "Player" || coll.tag == "Aim" || coll.tag == "LiftBox")
        {
            Debug.Log(num);
            num++;

            if (num == 2)
            {
                Application.targetFrameRate = 20;
                m_sound0.Play();
            }
            if (num == 3)
            {
                Application.targetFrameRate = 10;
                m_sound0.Stop();
                m_sound1.Play();
            }
            if (num == 4)
            {
                Application.targetFrameRate = 5;
                m_sound1.Stop();
                m_sound2.Play();

            }
            // With the default max of 3 this fires on the same hit as the frame rate 5 step,
            // because num is 4 there.
            if (num > max)
            {
                StartCoroutine(ShutDown());
            }
        }       
    }
}
