/*
 * Drives the settings panel. Two buttons show whether BGM and sound effects are muted; those flags
 * are read from and written to statics on sc_MenuSoundManager. OpenClose toggles the panel's
 * animator between 1 and -1.
 */
using UnityEngine;

public class sc_Setting : MonoBehaviour
{
	public bool On = false;
	private SpriteRenderer sprBGM;
	private SpriteRenderer sprSoundEffect;
	public Sprite BGM_On;
	public Sprite BGM_Off;
	public Sprite SoundEffect_On;
	public Sprite SoundEffect_Off;
	private Animator anim;

	public bool MenuSetting = true;
	/// <summary>
	/// Element 0 is the BGM button and element 1 the sound-effect button; both need
	/// SpriteRenderers.
	/// </summary>
	public GameObject[] Button = new GameObject[2];

    void Start()
    {
		// The Animator is fetched only when MenuSetting is true, so OpenClose depends on it.
		if(MenuSetting)
			anim = GetComponent<Animator>();

		sprBGM = Button[0].GetComponent<SpriteRenderer>();
		sprSoundEffect = Button[1].GetComponent<SpriteRenderer>();

		if (sc_MenuSoundManager.mute_BGM)
			sprBGM.sprite = BGM_Off;
		else
			sprBGM.sprite = BGM_On;

		if (sc_MenuSoundManager.mute_SoundEffect)
			sprSoundEffect.sprite = SoundEffect_Off;
		else
			sprSoundEffect.sprite = SoundEffect_On;
	}

	void Update()
	{
	}

	public void OpenClose()
	{
		if (On)
		{
			On = false;
			anim.SetInteger("On_Off", -1);
		}
		else
		{
			On = true;
			anim.SetInteger("On_Off", 1);
		}
	}

	public void HitBGMIcon()
	{
		// Flips the shared mute flag and the icon together so the icon keeps matching the flag.
		if(sc_MenuSoundManager.mute_BGM)
		{
			sprBGM.sprite = BGM_On;
			sc_MenuSoundManager.mute_BGM = false;
		}
		else
		{
			sprBGM.sprite = BGM_Off;
			sc_MenuSoundManager.mute_BGM = true;
		}
	}

	public void HitSoundEffectIcon()
	{
		if (sc_MenuSoundManager.mute_SoundEffect)
		{
			sprSoundEffect.sprite = SoundEffect_On;
			sc_MenuSoundManager.mute_SoundEffect = false;
		}
		else
		{
			sprSoundEffect.sprite = SoundEffect_Off;
			sc_MenuSoundManager.mute_SoundEffect = true;
		}
	}
}
