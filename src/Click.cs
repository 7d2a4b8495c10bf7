/*
 * Applies four saved graphics toggles to a post-processing profile and plays interface sounds when
 * UI events call it. Keys g1 to g4 map to antialiasing, ambient occlusion, screen-space reflection
 * and motion blur. Each effect is on unless its stored value is 0. In the scene named start it
 * also colours the four option labels, white for on and red for off, and every frame shows the
 * saved language's label in green.
 */
using UnityEngine;
using UnityEngine.UI;
using Chronos;
using UnityEngine.PostProcessing;

public class Click : MonoBehaviour {

    AudioSource m_sound0, m_sound1, m_sound2;
    public Text text1, text2,text3, text4;
    public Text l_text1, l_text2, l_text3;
    public PostProcessingProfile profile;



    // Use this for initialization
    void Start () {
        // Expects three AudioSources, used in order by Enter, ClickOn and Exit.
        AudioSource[] audios = this.gameObject.GetComponents<AudioSource>();
        m_sound0 = audios[0];
        m_sound1 = audios[1];
        m_sound2 = audios[2];

        // A missing key counts as 1, so a first launch has all four effects on.
        if (PlayerPrefs.GetInt("g1", 1) == 0)
        {
            profile.antialiasing.enabled = false;
        }
        else
        {
            profile.antialiasing.enabled = true;
        }

        if (PlayerPrefs.GetInt("g2", 1) == 0)
        {
            profile.ambientOcclusion.enabled = false;
        }
        else
        {
            profile.ambientOcclusion.enabled = true;
        }

        if (PlayerPrefs.GetInt("g3", 1) == 0)
        {
            profile.screenSpaceReflection.enabled = false;
        }
        else
        {
            profile.screenSpaceReflection.enabled = true;
        }

        if (PlayerPrefs.GetInt("g4", 1) == 0)
        {
            profile.motionBlur.enabled = false;
        }
        else
        {
            profile.motionBlur.enabled = true;
        }

        // The option labels are only touched in this scene, and the same check guards the language
        // labels in Update.
        if (Application.loadedLevelName == "start")
        {
            if (profile.antialiasing.enabled == true)
            {
                text1.color = Color.white;
            }
            else
            {
                text1.color = Color.red;
            }

            if (profile.ambientOcclusion.enabled == true)
            {
                text2.color = Color.white;
            }
            else
            {
                text2.color = Color.red;
            }

            if (profile.screenSpaceReflection.enabled == true)
            {
                text3.color = Color.white;
            }
            else
            {
                text3.color = Color.red;
            }

            if (profile.motionBlur.enabled == true)
            {
                text4.color = Color.white;
            }
            else
            {
                text4.color = Color.red;
            }
        }
        
    }

    public void Enter(){
        m_sound0.Play();
    }
    public void ClickOn(){
        m_sound1.Play();
    }
    public void Exit(){
        m_sound2.Play();
    }

    /// <summary>
    /// Flips a label between white and red; any colour other than white, green included, becomes
    /// white. This changes only the display, not the stored setting.
    /// </summary>
    public void Multiple(GameObject go)
    {
        if (go.GetComponent<Text>().color == Color.white)
        {
            go.GetComponent<Text>().color = Color.red;
        }
        else
        {
            go.GetComponent<Text>().color = Color.white;
        }
    }

    // Update is called once per frame
    void Update () {
        if (Application.loadedLevelName == "start")
        {
            // With no saved language the default sc highlights l_text1; a value other than sc, tc
            // or en leaves the colours as they were.
            if (PlayerPrefs.GetString("language", "sc") == "sc")
            {
                l_text1.color = Color.green;
                l_text2.color = Color.white;
                l_text3.color = Color.white;
            }
            if (PlayerPrefs.GetString("language", "sc") == "tc")
            {
                l_text1.color = Color.white;
                l_text2.color = Color.green;
                l_text3.color = Color.white;
            }
            if (PlayerPrefs.GetString("language", "sc") == "en")
            {
                l_text1.color = Color.white;
                l_text2.color = Color.white;
                l_text3.color = Color.green;
            }
        }


    }
}
