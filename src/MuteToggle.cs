/*
 * Drives the master mixer volume from a UI toggle and stores the mute choice in PlayerPrefs as a
 * bool string. Start applies the saved choice.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;

public class MuteToggle : MonoBehaviour
{
    [SerializeField]
    private AudioMixer masterMixer;
    private Toggle toggle;
    void Awake()
    {
        toggle = GetComponent<Toggle>();
    }

    void Start()
    {
        toggle.isOn = bool.Parse(PlayerPrefs.GetString("Mute On", "false"));

        ToggleValueChanged(toggle.isOn);
    }

    public void ToggleValueChanged(bool value)
    {
        // On means muted at -80 dB; off sets -10 dB, not 0.
        if (!value)
            masterMixer.SetFloat("masterVolume", -10);
        else
            masterMixer.SetFloat("masterVolume", -80);
        PlayerPrefs.SetString("Mute On", toggle.isOn.ToString());
    }
}
