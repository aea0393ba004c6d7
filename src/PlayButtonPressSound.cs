using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Adds a click sound to the Button on the same object.
/// </summary>
public class PlayButtonPressSound : MonoBehaviour
{
    /// <summary>
    /// Adds the listener once, so enabling the object again adds no second sound.
    /// </summary>
    void Awake() {
        GetComponent<Button>().onClick.AddListener(()=>{ PlayButtonSound(); });
    }

    public void PlayButtonSound()
    {
        SoundManager.instance.PlayButtonSound();
    }
}
