/*
 * Plays all game audio: looping background music on one AudioSource, a looping warning sound on a
 * second one, and short effects on AudioSources borrowed from an object pool. The music and effect
 * volumes are stored in PlayerPrefs under "MusicOn" and "SEOn". They are read back when Start runs
 * and written again whenever a toggle flips them. Most public Play methods differ only in which
 * serialized clip they pass to PlaySEOnce. That coroutine pops a pooled object, plays the clip
 * once, waits one or three seconds, then pushes the object back.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Collections;

public class AudioManager : MonoBehaviour
{
    /// <summary>
    /// Cached result of the scene search in getInstance; it stays null until the first access finds
    /// a component.
    /// </summary>
    private static AudioManager instance = null;

    [SerializeField] AudioClip blackJellySE = null;
    [SerializeField] AudioClip iceShieldSE = null;
    [SerializeField] AudioClip bombBornSE = null;
    [SerializeField] AudioClip pokkiSE = null;
    [SerializeField] AudioClip lineSE = null;
    [SerializeField] AudioClip openStageSE = null;
    [SerializeField] AudioClip openModeSE = null;
    [SerializeField] AudioClip buttonSE = null;
    [SerializeField] AudioClip bossHitSE = null;
    [SerializeField] AudioClip stageStartSE = null;
    [SerializeField] AudioClip feverOverSE = null;
    [SerializeField] AudioClip scoreUpSE = null;
    [SerializeField] AudioClip rockSE = null;
    [SerializeField] AudioClip levelUpSE = null;
    [SerializeField] AudioClip linkBallSE = null;
    [SerializeField] AudioClip seedSE = null;
    [SerializeField] AudioClip pokkiBarSE = null;
    [SerializeField] AudioClip redStarSE = null;
    [SerializeField] AudioClip rankPopupSE = null;
    [SerializeField] AudioClip rankBestMarkSE = null;
    [SerializeField] AudioClip bgmStageClear = null;
    [SerializeField] AudioClip timeUpSE = null;
    [SerializeField] AudioClip readySE = null;
    [SerializeField] AudioClip goSE = null;
    [SerializeField] AudioClip bubbleSE = null;
    [SerializeField] AudioClip batSE = null;
    [SerializeField] AudioClip bgmWin = null;
    [SerializeField] AudioClip bgmRankWin = null;
    [SerializeField] AudioClip bgmContinue = null;
    [SerializeField] AudioClip bgmFail = null;
    [SerializeField] AudioClip pokkiTimeSE = null;
    [SerializeField] AudioClip goodSE = null;
    [SerializeField] AudioClip amagingSE = null;
    [SerializeField] AudioClip perfectSE = null;
    [SerializeField] AudioClip niceSE = null;
    [SerializeField] AudioClip compleatedSE = null;
    [SerializeField] AudioClip touchScreenSE = null;
    [SerializeField] AudioClip ufoGetScoreSE = null;
    [SerializeField] AudioClip ufoClearSE = null;
    [SerializeField] AudioClip colorLightSE = null;
    [SerializeField] AudioClip getCoinSE = null;
    [SerializeField] AudioClip getStarSE = null;
    [SerializeField] AudioClip hammerSE = null;
    [SerializeField] AudioClip reaperSE = null;
    [SerializeField] AudioClip getGoldSE = null;
    [SerializeField] AudioClip smashSE = null;
    [SerializeField] AudioClip rankGradeUpSE = null;
    [SerializeField] AudioClip giftBoxIn;
    [SerializeField] AudioClip giftBoxOpen;
    [SerializeField] AudioClip giftStarIn;

    /// <summary>
    /// Each array's length is the numeric value of the enum's End member, so a type number can
    /// index the array directly.
    /// </summary>
    [SerializeField] AudioClip[] bombSE = new AudioClip[Convert.ToInt32(DataMaster.BombType.End)];
    [SerializeField] AudioClip[] ballCharSE = new AudioClip[Convert.ToInt32(DataMaster.BallType.End)];
    [SerializeField] AudioClip[] ballCharSE2 = new AudioClip[Convert.ToInt32(DataMaster.BallType.End)];
    /// <summary>
    /// Twelve slots; PlayBallSE clamps any index into 0..11 rather than rejecting it.
    /// </summary>
    [SerializeField]
    AudioClip[] ballSE =
    {
        null, null, null, null, null, null, null, null, null, null, null, null,
    };
    /// <summary>
    /// Fifteen slots; PlayComboSE clamps, so a combo index of 20 plays slot 14 and -3 plays slot 0.
    /// </summary>
    [SerializeField]
    AudioClip[] comboSE =
    {
        null, null, null, null, null, null, null, null, null, null, null, null, null, null, null,
    };

    [SerializeField] AudioSource bgmSource;
    [SerializeField] AudioSource warningSource;
    [SerializeField] GameObjectPool audioPool;

    /// <summary>
    /// The toggles only ever write 0 or 1 here, but SetMusicVolume and SetSEVolume accept any
    /// value.
    /// </summary>
    float volumeMusic = 0f;
    bool isMusicOn = false;
    float volumeSE = 0f;
    bool isSEOn = false;
    System.Random rand = new System.Random();

    /// <summary>
    /// The scene is searched only while the cache is null, so if no AudioManager exists the search
    /// repeats on every access and null is returned.
    /// </summary>
    public static AudioManager getInstance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(AudioManager)) as AudioManager;
            }
            return instance;
        }
    }
    public bool IsMusicOn
    {
        get { return isMusicOn; }
    }
    public bool IsSEOn
    {
        get { return isSEOn; }
    }

    void Start()
    {
        Init();
    }

    /// <summary>
    /// A flag is true only when the stored volume is exactly 1. A stored 0.5 would give volume 0.5
    /// with the flag false, and the next toggle would then set volume 1.
    /// </summary>
    void Init()
    {
        SetMusicVolume(PlayerPrefs.GetFloat("MusicOn", 1f));
        isMusicOn = volumeMusic.Equals(1f);
        SetSEVolume(PlayerPrefs.GetFloat("SEOn", 1f));
        isSEOn = volumeSE.Equals(1f);
    }

    public void PlayTitleBgm()
    {
        StopBgm();

        // The clip is loaded from a Resources folder each call; if the asset is missing or not an
        // AudioClip, the cast yields null and nothing audible plays.
        bgmSource.clip = Resources.Load("Audio/intro_sound") as AudioClip;
        bgmSource.loop = true;
        bgmSource.volume = volumeMusic;
        bgmSource.Play();
    }

    public void PlayMainGameBgm()
    {
        StopBgm();

        bgmSource.clip = Resources.Load("Audio/mainsound") as AudioClip;
        bgmSource.loop = true;
        bgmSource.volume = volumeMusic;
        bgmSource.Play();
    }

    public void PlayMainMenuBgm()
    {
        StopBgm();

        bgmSource.clip = Resources.Load("Audio/menumusic") as AudioClip;
        bgmSource.loop = true;
        // Menu music at full volume is lowered to 0.7; a muted volume of 0 stays 0.
        bgmSource.volume = volumeMusic == 1f ? volumeMusic - 0.3f : volumeMusic;
        bgmSource.Play();
    }

    public void PlayClearSE()
    {
        // These effects go through the music source but use the effect volume, so muting music
        // does not silence them.
        bgmSource.PlayOneShot(bgmStageClear, volumeSE);
    }

    public void PlayOpenStageSE()
    {
        bgmSource.PlayOneShot(openStageSE, volumeSE);
    }

    public void PlayLinkBallSE()
    {
        bgmSource.PlayOneShot(linkBallSE, volumeSE);
    }

    public void PlayOpenModeSE()
    {
        bgmSource.PlayOneShot(openModeSE, volumeSE);
    }

    public void PlayWinBgm()
    {
        StopBgm();
        // The looping clip is stopped first, then the jingle plays once as a one-shot at music
        // volume; bgmSource.clip keeps the previous track but stays stopped.
        bgmSource.PlayOneShot(bgmWin, volumeMusic);
    }

    public void PlayRankWinBgm()
    {
        StopBgm();
        bgmSource.PlayOneShot(bgmRankWin, volumeMusic);
    }

    public void PlayContinueBgm()
    {
        StopBgm();
        bgmSource.PlayOneShot(bgmContinue, volumeMusic);
    }

    public void PlayFailBgm()
    {
        StopBgm();
        bgmSource.PlayOneShot(bgmFail, volumeMusic);
    }

    /// <summary>
    /// The warning loop is stopped as well, so any music change also ends a running warning.
    /// </summary>
    public void StopBgm()
    {
        bgmSource.Stop();
        warningSource.Stop();
    }
    
    public void PlayBombSE(int typeNum)
    {
        // Type numbers at or past the array length are ignored without a sound.
        if (typeNum < bombSE.Length)
        {
            StartCoroutine(PlaySEOnce(bombSE[typeNum]));
        }
    }

    public void PlayBombBornSE()
    {
        StartCoroutine(PlaySEOnce(bombBornSE));
    }

    public void PlayRankBestMarkSE()
    {
        // Passing true keeps the pooled source busy for 3 seconds instead of 1, for clips longer
        // than a second.
        StartCoroutine(PlaySEOnce(rankBestMarkSE, true));
    }

    public void PlayPokkiBarSE()
    {
        StartCoroutine(PlaySEOnce(pokkiBarSE));
    }

    public void PlayBlackJellySE()
    {
        StartCoroutine(PlaySEOnce(blackJellySE));
    }

    public void PlayRedStarSE()
    {
        StartCoroutine(PlaySEOnce(redStarSE));
    }

    public void PlayIceShiledSE()
    {
        StartCoroutine(PlaySEOnce(iceShieldSE));
    }

    public void PlayLevelUpSE()
    {
        StartCoroutine(PlaySEOnce(levelUpSE));
    }

    public void PlayGetGoldSE()
    {
        StartCoroutine(PlaySEOnce(getGoldSE));
    }

    public void PlayGradeUpSE()
    {
        StartCoroutine(PlaySEOnce(rankGradeUpSE, true));
    }

    public void PlayBallSE(int index)
    {
        // Out-of-range indexes are pulled to the nearest end instead of throwing.
        if (index >= ballSE.Length)
        {
            index = ballSE.Length - 1;
        }
        else if (index < 0)
        {
            index = 0;
        }

        StartCoroutine(PlaySEOnce(ballSE[index]));
    }

    public void PlayComboSE(int index)
    {
        if (index >= comboSE.Length)
        {
            index = comboSE.Length - 1;
        }
        else if (index < 0)
        {
            index = 0;
        }

        StartCoroutine(PlaySEOnce(comboSE[index]));
    }

    public void PlayPokkiSE()
    {
        StartCoroutine(PlaySEOnce(pokkiSE));
    }

    public void PlayLineSE()
    {
        StartCoroutine(PlaySEOnce(lineSE));
    }

    public void PlayButtonSE()
    {
        StartCoroutine(PlaySEOnce(buttonSE));
    }

    public void PlayBossHitSE()
    {
        StartCoroutine(PlaySEOnce(bossHitSE));
    }

    public void PlayStageStartSE()
    {
        StartCoroutine(PlaySEOnce(stageStartSE));
    }

    public void PlayFeverOverSE()
    {
        StartCoroutine(PlaySEOnce(feverOverSE, true));
    }

    public void PlayTimeUpSE()
    {
        StartCoroutine(PlaySEOnce(timeUpSE));
    }

    public void PlayBubbleSE()
    {
        StartCoroutine(PlaySEOnce(bubbleSE));
    }

    public void PlayScoreUpSE()
    {
        StartCoroutine(PlaySEOnce(scoreUpSE));
    }

    public void PlayRockSE()
    {
        StartCoroutine(PlaySEOnce(rockSE));
    }

    public void PlaySeedSE()
    {
        StartCoroutine(PlaySEOnce(seedSE));
    }

    public void PlayBatSE()
    {
        StartCoroutine(PlaySEOnce(batSE));
    }

    public void PlayWarningSE()
    {
        // The loop runs until StopWarningSE or StopBgm; its volume is taken once here, so toggling
        // effects off later does not quiet a warning already playing.
        warningSource.loop = true;
        warningSource.volume = volumeSE;
        warningSource.Play();
    }

    public void StopWarningSE()
    {
        warningSource.Stop();
    }

    public void PlayRankPopupOpenSE()
    {
        StartCoroutine(PlaySEOnce(rankPopupSE));
    }

    public void PlayPokkiTimeSE()
    {
        StartCoroutine(PlaySEOnce(pokkiTimeSE, true));
    }

    public void PlayGoodSE()
    {
        StartCoroutine(PlaySEOnce(goodSE));
    }

    public void PlayAmagingSE()
    {
        StartCoroutine(PlaySEOnce(amagingSE));
    }

    public void PlayPerfectSE()
    {
        StartCoroutine(PlaySEOnce(perfectSE));
    }

    public void PlayNiceSE()
    {
        StartCoroutine(PlaySEOnce(niceSE));
    }

    public void PlayTouchScreenSE()
    {
        StartCoroutine(PlaySEOnce(touchScreenSE));
    }

    public void PlayUfoGetScoreSE()
    {
        StartCoroutine(PlaySEOnce(ufoGetScoreSE));
    }

    public void PlayUfoClearSE()
    {
        StartCoroutine(PlaySEOnce(ufoClearSE));
    }

    public void PlayColorLightSE()
    {
        StartCoroutine(PlaySEOnce(colorLightSE));
    }

    public void PlayGetCoinSE()
    {
        StartCoroutine(PlaySEOnce(getCoinSE));
    }

    public void PlayGetStarSE()
    {
        StartCoroutine(PlaySEOnce(getStarSE));
    }

    public void PlayHammerSE()
    {
        StartCoroutine(PlaySEOnce(hammerSE));
    }

    public void PlayReaperSE()
    {
        StartCoroutine(PlaySEOnce(reaperSE));
    }

    public void PlayCompleatedSE()
    {
        StartCoroutine(PlaySEOnce(compleatedSE));
    }

    public void PlayReadySE()
    {
        StartCoroutine(PlaySEOnce(readySE));
    }

    public void PlayGoSE()
    {
        StartCoroutine(PlaySEOnce(goSE));
    }

    public void PlayGiftBoxInSE()
    {
        StartCoroutine(PlaySEOnce(giftBoxIn));
    }

    public void PlayGiftBoxOpenSE()
    {
        StartCoroutine(PlaySEOnce(giftBoxOpen));
    }

    public void PlayGiftStarInSE()
    {
        StartCoroutine(PlaySEOnce(giftStarIn));
    }

    public void PlaySmashSE()
    {
        StartCoroutine(PlaySEOnce(smashSE));
    }

    public void PlayBallCharSE(int charNum)
    {
        // Only character numbers up to 4 make a sound; larger ones return at once.
        if (charNum > 4)
            return;

        // Next(1, 3) yields 1 or 2, so each of the two clip variants is chosen about half the
        // time.
        if (rand.Next(1, 3) == 1)
        {
            StartCoroutine(PlaySEOnce(ballCharSE[charNum]));
        }
        else
        {
            StartCoroutine(PlaySEOnce(ballCharSE2[charNum]));
        }
    }

    /// <summary>
    /// Each call uses its own pooled object, so overlapping effects play at once, limited only by
    /// how many objects the pool can give.
    /// </summary>
    IEnumerator PlaySEOnce(AudioClip clip, bool isLong = false)
    {
        GameObject objAudio = audioPool.Pop();
        // When the pool yields nothing the effect is skipped silently.
        if (objAudio == null)
        {
            yield break;
        }

        objAudio.gameObject.SetActive(true);
        AudioSource audioSource = objAudio.GetComponent<AudioSource>();
        if (audioSource != null)
        {
            // The effect volume is read at play time, so a toggle affects every later effect.
            audioSource.PlayOneShot(clip, volumeSE);
        }

        // The pooled object goes back to the pool after this fixed wait, whatever the clip length;
        // a clip longer than the wait can be cut off when the object is deactivated.
        yield return new WaitForSeconds(isLong ? 3f : 1f);

        objAudio.gameObject.SetActive(false);
        // The object is deactivated first and only then returned, so the next Pop gets an inactive
        // object that PlaySEOnce activates again.
        audioPool.Push(objAudio);
    }

    public void SetMusicVolume(float value)
    {
        // The chained assignment updates both the stored value and the live music source; it
        // leaves isMusicOn and PlayerPrefs unchanged.
        bgmSource.volume = volumeMusic = value;
    }

    public void SetSEVolume(float value)
    {
        // The value is only stored here; it takes effect when the next effect starts.
        volumeSE = value;
    }

    public void ChangeMusicVolume()
    {
        // Flipping from on gives volume 0; flipping again gives 1. The new value is saved straight
        // away, so Init restores it on the next run.
        isMusicOn = !isMusicOn;
        volumeMusic = isMusicOn ? 1f : 0f;
        SetMusicVolume(volumeMusic);
        PlayerPrefs.SetFloat("MusicOn", volumeMusic);
        PlayerPrefs.Save();
    }

    public void ChangeSEVolume()
    {
        // Same toggle as for music, except no source is updated here; the new volume applies from
        // the next effect played.
        isSEOn = !isSEOn;
        volumeSE = isSEOn ? 1f : 0f;
        SetSEVolume(volumeSE);
        PlayerPrefs.SetFloat("SEOn", volumeSE);
        PlayerPrefs.Save();
    }
}
