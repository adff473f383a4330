/*
 * Runs the title screen. It reads saved preferences to set the canvas scaling, language, loading
 * text and logo, then either plays the intro video or goes straight past it. Every way out of the
 * intro passes through SkipIntroMovie. That method either shows the two-mark agreement panel or
 * starts NextScene, which loads MainScene and fills the loading bar.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using UnityEngine.SceneManagement;

public class Title : MonoBehaviour
{
	[SerializeField] CanvasScaler canvasScaler;

	[SerializeField] Image imageLoadingBar;
	[SerializeField] Image imageTitle;

	[SerializeField] Text textNowLoading;
	[SerializeField] Text textTitle;

	[SerializeField] GameObject objBackGround;
	[SerializeField] GameObject objAgreementFrame;
	[SerializeField] GameObject objSkipButton;
	[SerializeField] GameObject[] objAgreementMarks;

	[SerializeField] VideoPlayer videoPlayer;

	[SerializeField] AudioSource audioSource;

	[SerializeField] Sprite logoEN;
	[SerializeField] Sprite logoJP;

	private bool isRequireAgreement = false; // 동의처리 요구 (한국 언어 사용자)
	private bool isSkipIntro = false;       // 인트로 스킵

	void Start()
	{
		// A saved ratio above 1.78 (about 16:9), e.g. 2.0, matches width (0); 1.78 or narrower,
		// including the default, matches height (1).
		float displayRatio = PlayerPrefs.GetFloat("DisplayRatio", 1.78f);
		if (displayRatio > 1.78f)
			canvasScaler.matchWidthOrHeight = 0f;
		else
			canvasScaler.matchWidthOrHeight = 1f;

		DataMaster.LanguageType languageType = DataMaster.LanguageType.English;
		// The value -1 means no language has been saved, so a Korean system language picks Korean
		// and any other system language stays English.
		int languageTypeInt = PlayerPrefs.GetInt("Language", -1);
		if (languageTypeInt == -1)
		{
			if (Application.systemLanguage == SystemLanguage.Korean)
				languageType = DataMaster.LanguageType.Korean;
		}
		else
		{
			languageType = (DataMaster.LanguageType)languageTypeInt;
		}

		// Agreement is asked for only from Korean users, and only until OnClickedAgreementOKButton
		// stores Agreement as 1.
		isRequireAgreement = (languageType == DataMaster.LanguageType.Korean) && (PlayerPrefs.GetInt("Agreement", 0) == 0);
		isSkipIntro = (PlayerPrefs.GetInt("SkipIntro", 0) == 1);

		// Only Japanese uses logoJP; every other case, default included, uses logoEN.
		switch (languageType)
		{
			case DataMaster.LanguageType.English:
				textNowLoading.text = "Loading";
				imageTitle.sprite = logoEN;
				break;
			case DataMaster.LanguageType.Korean:
				textNowLoading.text = "로딩 중";
				imageTitle.sprite = logoEN;
				break;
			case DataMaster.LanguageType.ChineseSm:
				textNowLoading.text = "载入中";
				imageTitle.sprite = logoEN;
				break;
			case DataMaster.LanguageType.ChineseTr:
				textNowLoading.text = "載入中";
				imageTitle.sprite = logoEN;
				break;
			case DataMaster.LanguageType.Japanese:
				textNowLoading.text = "ロード中";
				imageTitle.sprite = logoJP;
				break;
			case DataMaster.LanguageType.Spanish:
				textNowLoading.text = "Cargando";
				imageTitle.sprite = logoEN;
				break;
			case DataMaster.LanguageType.Portuguese:
				textNowLoading.text = "A carregar";
				imageTitle.sprite = logoEN;
				break;
			case DataMaster.LanguageType.Russian:
				textNowLoading.text = "Загрузка";
				imageTitle.sprite = logoEN;
				break;
			case DataMaster.LanguageType.Italian:
				textNowLoading.text = "Caricamento";
				imageTitle.sprite = logoEN;
				break;
			case DataMaster.LanguageType.German:
				textNowLoading.text = "Wird geladen";
				imageTitle.sprite = logoEN;
				break;
			case DataMaster.LanguageType.French:
				textNowLoading.text = "Chargement";
				imageTitle.sprite = logoEN;
				break;
			case DataMaster.LanguageType.Indonesian:
				textNowLoading.text = "Memuat";
				imageTitle.sprite = logoEN;
				break;
			case DataMaster.LanguageType.Thai:
				textNowLoading.text = "กำลังโหลด";
				imageTitle.sprite = logoEN;
				break;
			case DataMaster.LanguageType.Arabic:
				textNowLoading.text = "جار التحميل";
				imageTitle.sprite = logoEN;
				break;
			case DataMaster.LanguageType.Vietnamese:
				textNowLoading.text = "Đang tải";
				imageTitle.sprite = logoEN;
				break;
			default:
				textNowLoading.text = "Now loading";
				imageTitle.sprite = logoEN;
				break;
		}

		textTitle.text = String.Empty;

		if (isSkipIntro)
		{
			// 반복실행 시
			SkipIntroMovie();
		}
		else
		{
			// The flag is saved before playback starts, so the intro plays once and later launches
			// take the skip branch even if this run is interrupted.
			PlayerPrefs.SetInt("SkipIntro", 1);
			PlayerPrefs.Save();
			StartCoroutine("PlayIntroMovie");
		}
	}

	IEnumerator PlayIntroMovie()
	{
		objBackGround.SetActive(false);
		objSkipButton.SetActive(false);
		videoPlayer.gameObject.SetActive(true);

		WaitForSeconds delay = new WaitForSeconds(0.2f);

		videoPlayer.Prepare();
		yield return delay;

		// Polls readiness every 0.2 seconds before starting video and audio together.
		while (!videoPlayer.isPrepared)
		{
			yield return delay;
		}

		videoPlayer.Play();
		audioSource.Play();

		// These realtime waits ignore time scale. The skip button appears after one second, and 25
		// seconds later the intro ends itself unless it was already skipped.
		yield return new WaitForSecondsRealtime(1f);
		objSkipButton.SetActive(true);
		yield return new WaitForSecondsRealtime(25f);

		if (videoPlayer.gameObject.activeSelf)
		{
			OnClickedSkipVideoButton();
		}
	}

	IEnumerator NextScene()
	{
		yield return new WaitForSeconds(0.5f);

		WaitForSeconds delay = new WaitForSeconds(0.5f);

		AsyncOperation async = SceneManager.LoadSceneAsync("MainScene");
		while (!async.isDone)
		{
			yield return delay;
			// Load progress fills only the first half of the bar, e.g. progress 0.9 gives 0.45;
			// once loading is done the bar is set to exactly 0.5.
			imageLoadingBar.fillAmount = async.progress * 0.5f;
		}
		imageLoadingBar.fillAmount = 0.5f;

		yield return null;
	}

	// 동의처리 선택 부분
	public void OnClickedAgreementOKButton(int index)
	{
		// Only indexes 0 and 1 are accepted, so objAgreementMarks needs at least two entries; each
		// click toggles its mark.
		if (index > 1 || index < 0)
			return;

		objAgreementMarks[index].SetActive(!objAgreementMarks[index].activeSelf);

		// Consent is saved and the scene load starts only once both marks are on.
		if (objAgreementMarks[0].activeSelf && objAgreementMarks[1].activeSelf)
		{
			PlayerPrefs.SetInt("Agreement", 1);
			PlayerPrefs.Save();

			objAgreementFrame.SetActive(false);
			StartCoroutine(NextScene());
		}
	}

	public void OnClickedSkipVideoButton()
	{
		// SkipIntroMovie hides the video object, so this guard lets the button, Escape or the
		// timeout end the intro only once.
		if (!videoPlayer.gameObject.activeSelf)
		{
			return;
		}

		SkipIntroMovie();
	}

	void SkipIntroMovie()
	{
		videoPlayer.Stop();
		audioSource.Stop();
		// Stopping all coroutines cancels PlayIntroMovie's timed skip. It also ends that coroutine
		// when it is the caller.
		StopAllCoroutines();

		objSkipButton.SetActive(false);

		videoPlayer.gameObject.SetActive(false);
		objBackGround.SetActive(true);

		if (isRequireAgreement)
		{
			objAgreementFrame.SetActive(true);
			// Both marks are cleared, so the user must tick both.
			objAgreementMarks[0].SetActive(false);
			objAgreementMarks[1].SetActive(false);
		}
		else
		{
			objAgreementFrame.SetActive(false);
			StartCoroutine(NextScene());
		}
	}

	void Update()
	{
		// GetKey is true on every frame the key is held, and the guard in OnClickedSkipVideoButton
		// stops repeats from skipping again.
		if (Input.GetKey(KeyCode.Escape))
		{
			OnClickedSkipVideoButton();
		}
	}
}
