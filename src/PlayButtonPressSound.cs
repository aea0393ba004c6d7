using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Adds a click sound to the Button on the same object.
/// </summary>
public class PlayButtonPressSound : MonoBehaviour
{
    /// <summary>
    /// Each enable adds another listener without removing the old one, so an object enabled twice
    /// plays the sound twice per click.
    /// </summary>
    void OnEnable() {
        var btn =  this.gameObject.GetComponent<Button>();
        btn.onClick.AddListener(()=>{ PlayButtonSound(); });
    }

    public void PlayButtonSound()
    {
        SoundManager.instance.PlayButtonSound();
    }
}
