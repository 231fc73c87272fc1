using UnityEngine;

/// <summary>
/// One AudioSource and a clip for each game event. chipClips hold the sounds of one, two and more
/// chips tossed.
/// </summary>
public class SoundsController : MonoBehaviour {
	
	public AudioSource audioSource;
	public AudioClip stickClip;
	public AudioClip cardHitClip;
	public AudioClip[] chipClips;
	public AudioClip knockClip;
	public AudioClip drawClip;
	public AudioClip loseClip;
	public AudioClip winClip;
	public AudioClip collectClip;
	public AudioClip shufflerClip;
	public AudioClip splitClip;
	
	public void playStick() { audioSource.PlayOneShot(stickClip); }
	public void playCardHit() { audioSource.PlayOneShot(cardHitClip); }
	public void playKnock() { audioSource.PlayOneShot(knockClip); }
	public void playDraw() { audioSource.PlayOneShot(drawClip); }
	public void playLose() { audioSource.PlayOneShot(loseClip); }
	public void playWin() { audioSource.PlayOneShot(winClip); }
	public void playCollect() { audioSource.PlayOneShot(collectClip); }
	public void playShuffler() { audioSource.PlayOneShot(shufflerClip); }
	public void playSplit() { audioSource.PlayOneShot(splitClip); }
	
	/// <summary>
	/// The clip follows the count of chips tossed this round; past the last clip, the last.
	/// </summary>
	public void playChip(int count) {
		audioSource.PlayOneShot(chipClips[Mathf.Min(count, chipClips.Length) - 1]);
	}
}
