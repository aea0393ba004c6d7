/*
 * Applies the saved audio settings once, at Start. A stored "Sounds" value above 0 disables
 * AudioSources and can mute the AudioListener. A stored "Music" value above 0 enables the music
 * sources, taken from objects tagged MusicTag when FindWithTag is set and from MusicaudioSource
 * otherwise, and can set the listener volume back to 1.
 */
using UnityEngine;

using UnityEngine.Audio;
public class SoundHelper : MonoBehaviour {
    [Header("<<<<<<<<<----- Music Section----->>>>>>>>>>", order = 0)]
    [Header("Use when you Finding  with tag else ",order = 1)]
    [Header("assign Music audioSource publicaly ",order = 2)]
    public bool FindWithTag;
    public string MusicTag = "Music";
    public AudioSource[] MusicaudioSource;
    /// <summary>
    /// Empty by default, so the disabling loop below runs zero times unless FindAutoaudio fills it.
    /// </summary>
    AudioSource[] audioSources = new AudioSource[0];
    [Space(10)]
    [Header("Use when you need to Set volume '0' and '1' of audioListner")]
    [Tooltip("will do off and on volume of audioListner")]
    public bool EffectOnAudioListner;
    [Space(10)]
    [Header("<<<<<<<<<----- Sound Section----->>>>>>>>>>")]
    public bool FindAutoaudio = true;
   
    void Start()
    {
        // A stored "Sounds" value above 0 turns every found AudioSource off; with FindAutoaudio
        // false none is found.
        if (PlayerPrefs.GetInt("Sounds", 0) > 0)
        {

            if (FindAutoaudio)
            {
                audioSources = FindObjectsOfType<AudioSource>();

            }
            for (int i = 0; i < audioSources.Length; i++)
            {
                audioSources[i].enabled = false;
            }
            if (EffectOnAudioListner)
            {
                AudioListener.volume = 0;
            }
        }

        // This runs after the sound block. With both flags set and EffectOnAudioListner on, the
        // listener volume ends at 1, and music sources that were just disabled are enabled again.
        if (PlayerPrefs.GetInt("Music", 0) > 0)
        {
            if (FindWithTag)
            {

                GameObject[] ObjTags = GameObject.FindGameObjectsWithTag(MusicTag);
                MusicaudioSource = new AudioSource[ObjTags.Length];
                for (int i = 0; i < ObjTags.Length; i++)
                {
                    MusicaudioSource[i] = ObjTags[i].GetComponent<AudioSource>();
                }
            }
            for (int i = 0; i < MusicaudioSource.Length; i++)
            {
               MusicaudioSource[i].GetComponent<AudioSource>().enabled = true;
            }
            if (EffectOnAudioListner)
            {
                AudioListener.volume = 1;
            }
        }
    }
}
