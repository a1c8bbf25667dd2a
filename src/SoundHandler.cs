using UnityEngine;

/// <summary>
/// Plays the game's sounds through its AudioSource.
/// </summary>
public class SoundHandler : MonoBehaviour {
	public static SoundHandler Instance;
	
	private AudioSource m_HitSteel;
	
	void Awake() {
		Instance = this;
		m_HitSteel = GetComponent<AudioSource>();
	}
	
	public void PlayHitSteel() {
		m_HitSteel.Play();
	}
}
