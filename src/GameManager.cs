using UnityEngine;

/// <summary>
/// On the main camera of each scene: its AudioSource plays the music, muted while isMusicMute is
/// set, and Click() plays the click that every button sends.
/// </summary>
[System.Serializable]
public class GameManager : MonoBehaviour
{
	public static bool isMusicMute = false;

	public AudioClip click;

	public virtual void Start()
	{
		isMusicMute = PlayerPrefs.GetString("Music") == "yes";
	}

	public virtual void Update()
	{
		audio.mute = isMusicMute;
	}

	public virtual void Click()
	{
		audio.PlayOneShot(click);
	}
}
