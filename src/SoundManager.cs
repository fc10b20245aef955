using UnityEngine;

public class SoundManager : MonoBehaviour
{
	public static SoundManager instance = null;
	public AudioSource efxSourceLong;					//Drag a reference to the audio source which will play the sound effects.
	public AudioSource efxSource;					//Drag a reference to the audio source which will play the sound effects.
	public AudioSource musicSource;

    private bool effectEnable = true;
    public bool EffectEnable {
        get {
            return effectEnable;
        }
        set {
            effectEnable = value;
        }
    }

    private bool musicEnable = true;
    public bool MusicEnable {
        get {
            return musicEnable;
        }
        // Assigning true restarts the music from the start, even if it was already playing.
        set {
            musicEnable = value;

            if (!musicEnable) {
                musicSource.Stop();
            }
            else {
                musicSource.Play();
            }
        }
    }

	//Awake is always called before any Start functions
	void Awake()
	{
		// The first instance becomes the shared one; a later copy, e.g. from reloading the scene,
		// destroys itself.
		if (instance == null) {
			instance = this;
		} else if (instance != this) {
			Destroy (gameObject);
		}
		DontDestroyOnLoad(gameObject);
	}

    public void PlaySingle(AudioClip clip)
    {
        if (EffectEnable)
        {
            efxSource.clip = clip;
            efxSource.Play();
        }
    }

	public void PlayLongEffect(AudioClip clip){
		if (EffectEnable)
		{
			efxSourceLong.clip = clip;
			efxSourceLong.Play();
		}
	}
	/// <summary>
	/// Drops the new clip rather than cutting off one still playing on efxSource.
	/// </summary>
	public void PlaySingle2(AudioClip clip)
	{
		if (efxSource.isPlaying) {
            return;
        }
        
		if (EffectEnable)
		{
			efxSource.clip = clip;
			efxSource.Play();
		}
	}
    

    /// <summary>
    /// Does nothing while effects are disabled.
    /// </summary>
    public void StopSingle()
    {
        if (EffectEnable)
        {
            efxSource.Stop();
        }
    }
}
