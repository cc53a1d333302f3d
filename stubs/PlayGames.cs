// Stand-in for the Play Games achievements receiver on the PlayServices object. No sign-in or
// service is reached: unlock_ach logs each achievement whose PlayerPrefs flag the game set to 1.
using UnityEngine;

public class PlayGamesAchievements : MonoBehaviour
{
	static readonly string[] flags = { "ist_ach", "sec_ach", "th_ach", "for_ach", "fiv_ach" };

	public void unlock_ach()
	{
		foreach (string flag in flags)
			if (PlayerPrefs.GetInt(flag) == 1)
				Debug.Log("Play Games: achievement " + flag + " unlocked");
	}
}
