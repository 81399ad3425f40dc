/*
 * Plays one clip and then destroys its own object. The first call on an idle source starts the
 * clip and sets isToDestroy. Update then keeps passing the empty constant, and once the source
 * stops playing the object is destroyed. An ID of 0 turns all of this off.
 */
using UnityEngine;

public class SoundEffectEngine : MonoBehaviour {

	public AudioClip[] audioclips;
	public AudioClip[] audioVoicesClip;
	public int ID;
	private AudioSource audioSource;
	public bool isToDestroy;
	public int actualSound;
	public float soundVolume=0;
	private bool isVoice=false;

	// Use this for initialization
	void Start () {

		
		audioSource = GetComponent<AudioSource>();

	}
	
	// Update is called once per frame
	void Update () {

		if(audioSource ==null)
		{

			audioSource = GetComponent<AudioSource>();
		}

		audioSource.volume = soundVolume;

		if(!isVoice)
		{
						if (isToDestroy)
								playSound (GameConstants.SOUND_EMPTY);
						else
								playSound (actualSound);
		}
		else
		{
			if (isToDestroy)
					playVoice (GameConstants.VOICE_EMPTY);
			else
				playVoice (actualSound);
		}

	}

	public void playVoice(int isound)
	{
		if (ID == 0)
						return;

		isVoice =true;

		actualSound = isound;

		// Nothing happens while the source is playing or while the index is past the end of the
		// array. Destruction therefore also needs the empty constant to be a valid index.
		if (isound < audioVoicesClip.Length && audioSource != null && !audioSource.isPlaying) {

			if(!isToDestroy)
			{
				audioSource.clip = audioVoicesClip[isound];
				audioSource.Play();

				isToDestroy =true;
			}
			else
			{
				Destroy(gameObject);
			}

		}
	}

	public void playSound(int isound)
	{
		if (ID == 0)
			return;

		actualSound = isound;

		if (isound < audioclips.Length && audioSource != null && !audioSource.isPlaying) {
			
			if(!isToDestroy)
			{
				audioSource.clip = audioclips[isound];
				audioSource.Play();
				
				isToDestroy =true;
			}
			else
			{
				Destroy(gameObject);
			}
			
		}
	}
}
