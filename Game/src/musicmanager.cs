/*
 * Mutes or unmutes all audio from the saved SoundEnabled preference, which defaults to on, and
 * keeps this object across scene loads.
 */
using System;
using UnityEngine;

[System.Serializable]
public class musicmanager : MonoBehaviour {
	public musicmanager()
	{
	}

	public virtual void Start () {
		int soundEnabled = PlayerPrefs.GetInt("SoundEnabled", 1);
		AudioListener.volume = soundEnabled == 0 ? 0 : 1;
        UnityEngine.Object.DontDestroyOnLoad(this.gameObject);
	}

	public virtual void Main () {
	}
}
