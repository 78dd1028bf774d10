/*
 * Switches a looping siren sound and a lights object on and off together from one flag.
 */
using UnityEngine;


public class SirenAndLights : MonoBehaviour {

    public bool onOff;
    public AudioSource sirenAudioSource;
    public IsPressedButton sirenButton;
    public GameObject SirenLights;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    void OnClick()
    {
        // Each call flips onOff. When on, the siren plays looping and the lights show; when off,
        // both stop.
        onOff = !onOff;

        if (onOff == true)
        {
            sirenAudioSource.Play();
            sirenAudioSource.loop = true;
            SirenLights.SetActive(true);

        } else {

            sirenAudioSource.Stop();
            sirenAudioSource.loop = false;
            SirenLights.SetActive(false);
        }


    }
}
