/*
 * Plays the game's sound effects through one component that other code reaches by a lazily found
 * static instance. Awake binds the first AudioSource, which the RequireComponent attribute
 * ensures. One-shot methods layer a clip over whatever is playing. The other methods stop their
 * source, swap its clip and restart it, so each cuts off the clip that source was playing.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SoundManager : MonoBehaviour
{
    [HideInInspector]
    public AudioSource audioSource;
    public AudioSource audioSource2;
    public AudioClip PressButtonClip;
    public AudioClip waterHitclip;
    public AudioClip picObjectClip;
    public AudioClip baseBallHItClip;
    public AudioClip dieClip;
    public AudioClip attckClip;
    public AudioClip mirrorbreakClip;
    public AudioClip coinsAlertClip;

    public AudioClip[] DropSounds;
    public AudioClip[] hitSounds;
    public AudioClip[] painSounds;
    public AudioClip[] picSounds;

    private static SoundManager _instance;
    public static SoundManager instance
    {
        get
        {
            // The cached instance is reused; otherwise the scene is searched, and a hidden object
            // that is not saved is built only when none exists.
            if (_instance == null)
            {
                _instance = FindObjectOfType<SoundManager>();

                if (_instance == null)
                {
                    GameObject go = new GameObject();
                    go.hideFlags = HideFlags.HideAndDontSave;
                    // Adding this component also adds the required AudioSource, which Awake then
                    // binds; the next line adds a second source for audioSource2.
                    _instance = go.AddComponent<SoundManager>();
                    _instance.audioSource2 = go.AddComponent<AudioSource>();
                }
            }
            return _instance;
        }
    }

    void Awake()
    {
        audioSource = this.gameObject.GetComponent<AudioSource>();
    }
  
   public void PlayButtonSound()
    {
        // PlayOneShot leaves the source's clip and playback untouched, so presses overlap the
        // current sound.
        audioSource.PlayOneShot(PressButtonClip);
    }
    public void BaseBallHitSound()
    {
        audioSource.Stop();
        audioSource.clip = baseBallHItClip;
        audioSource.Play();
    }
    public void PickObjectSound()
    {
        audioSource.PlayOneShot(picObjectClip);
    }
   
    public void MirrorBreakSound()
    {
        audioSource.Stop();
        audioSource.clip = mirrorbreakClip;
        audioSource.Play();
    }
    public void DieSound()
    {
        // Death, attack, drop and hit sounds use the second source so they don't cut off sounds on
        // the first. It is set through the Inspector, or added by the getter to a SoundManager it makes.
        audioSource2.Stop();
        audioSource2.clip = dieClip;
        audioSource2.Play();
    }
    public void AttackSound()
    {
        audioSource2.Stop();
        audioSource2.clip = attckClip;
        audioSource2.Play();
    }
    public void RandomeDropsound()
    {
        // Integer Range excludes the maximum, so four clips give an index of 0 to 3. An empty
        // array gives 0, and indexing it throws.
        var index = UnityEngine.Random.Range(0, DropSounds.Length);

        audioSource2.Stop();
        audioSource2.clip = DropSounds[index];
        audioSource2.Play();
    }
    public void RandomeHitssound()
    {
        var index = UnityEngine.Random.Range(0, hitSounds.Length);
       
        audioSource2.Stop();
        audioSource2.clip = hitSounds[index];
        audioSource2.Play();
    }
    public void RandomePainsound()
    {
        var index = UnityEngine.Random.Range(0, painSounds.Length);
        // Unlike drops and hits, pain and pick sounds use the first source and stop its clip.
        audioSource.Stop();
        audioSource.clip = painSounds[index];
        audioSource.Play();
    }
    public void RandomePicsound()
    {
        var index = UnityEngine.Random.Range(0, picSounds.Length);
        audioSource.Stop();
        audioSource.clip = picSounds[index];
        audioSource.Play();
    }
    public void WaterHittSound()
    {
        audioSource.Stop();
        audioSource.clip = waterHitclip;
        audioSource.Play();
    }
    public void CoinsAlertSound()
    {
        audioSource.Stop();
        audioSource.clip = coinsAlertClip;
        audioSource.Play();
    }
}
