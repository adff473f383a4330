using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 로비 매니저: 타이틀 화면, 스테이지 메뉴와 메뉴의 팝업들.
/// </summary>
public class MenuManager : MonoBehaviour
{
    private static MenuManager instance;

    public bool debugMode; // 디버그 모드 (튜토리얼 생략, 아이템 무제한).

    [SerializeField]
    private GameObject objTitleUI; // 타이틀 화면.

    [SerializeField]
    private GameObject objTitleButton; // 타이틀 터치 버튼.

    [SerializeField]
    private GameObject objStageMenu; // 스테이지 메뉴.

    [SerializeField]
    private GameObject objExitPopup; // 게임 종료 팝업.

    [SerializeField]
    private GameObject objReviewPopup; // 리뷰 팝업.

    [SerializeField]
    private GameObject objInfoPopup; // 스테이지 정보 팝업.

    [SerializeField]
    private GameObject objInfoRankPopup; // 순위전 정보 팝업.

    [SerializeField]
    private GameObject objRankSelectPopup; // 순위전 선택 팝업.

    [SerializeField]
    private GameObject objRewardPopup; // 보상 팝업.

    [SerializeField]
    private GameObject objTutoInfoPopup; // 튜토리얼 정보 팝업.

    [SerializeField]
    private GameObject objWaitFrame; // 광고, 저장 대기 화면.

    [SerializeField]
    private GameObject objAdButton; // 로비 광고 버튼.

    [SerializeField]
    private SlotStage[] slotStages; // 스테이지 슬롯.

    [SerializeField]
    private SlotStage slotStageInfo; // 정보 팝업의 스테이지 목표 표시.

    [SerializeField]
    private ShootingStarRandomizer shootingStar;

    [SerializeField]
    private EyeBlink eyeBlink;

    #region 이미지
    [SerializeField]
    private Image imageTitleLogo;
    [SerializeField]
    private Image imageTitleText;
    [SerializeField]
    private Image imageStartButtonText;
    [SerializeField]
    private Image imageRankButtonText;
    [SerializeField]
    private Image imageRankModeTitle;
    [SerializeField]
    private Text textRankRecord;
    [SerializeField]
    private Image imageOptionMusic; // 설정 팝업 음악 버튼.
    [SerializeField]
    private Image imageOptionSE; // 설정 팝업 효과음 버튼.
    [SerializeField]
    private Image imagePauseMusic; // 일시정지 팝업 음악 버튼.
    [SerializeField]
    private Image imagePauseSE; // 일시정지 팝업 효과음 버튼.
    [SerializeField]
    private Image imageGoogleButton; // 로비 구글 로그인 버튼.
    #endregion

    public static MenuManager getInstance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(MenuManager)) as MenuManager;
            }

            return instance;
        }
    }

    void Start()
    {
        // 진행 정보 읽기: GameProgress는 메모리에만 있으므로 저장된 별 개수로 채움.
        for (int i = 0; i < slotStages.Length; i++)
        {
            int star = PlayerPrefs.GetInt(string.Format("Stage_{0}_Star", i + 1), 0);
            if (star > 0)
            {
                GameProgress.getInstance.InputData(i + 1, star);
            }
        }

        InitStageSlots();
        SetLanguageImage();

        objTitleUI.SetActive(true);
        PlayerInfoManager.getInstance.HideHeartUI();
        AudioManager.getInstance.PlayTitleBgm();

        AdManager.getInstance.Init();

        // 구글 로그인: 결과를 로비 구글 버튼에 표시 (로그아웃 중에는 로그인, 로그인 중에는 로그아웃 이미지).
        imageGoogleButton.sprite = ResourceManager.getInstance.LoginSprite;
        GPGManager.getInstance.LoginEventConnect((bool isSuccess) =>
        {
            imageGoogleButton.sprite = isSuccess ? ResourceManager.getInstance.LogoutSprite : ResourceManager.getInstance.LoginSprite;
        });
        GPGManager.getInstance.LoginGooglePlayGames();

        shootingStar.Init();
        eyeBlink.StartBlink();
    }

    /// <summary>
    /// 스테이지 슬롯 초기화: 첫 번째 별 없는 스테이지를 다음 스테이지로 설정.
    /// </summary>
    private void InitStageSlots()
    {
        bool isSetReady = false;

        for (int i = 0; i < slotStages.Length; i++)
        {
            slotStages[i].Init(i + 1);

            if (!isSetReady && slotStages[i].StarCount == 0)
            {
                isSetReady = true;
                slotStages[i].SetReadyStage();
            }
        }
    }

    #region 타이틀
    public bool IsActiveTitleUI()
    {
        return objTitleUI.activeSelf;
    }

    public bool IsActiveTitleButton()
    {
        return objTitleButton.activeSelf;
    }

    /// <summary>
    /// 타이틀 화면 터치시 메뉴로 이동.
    /// </summary>
    public void OnClickedTitleButton()
    {
        AnalyticsManager.getInstance.SendAnalyticsEvent(AnalyticsManager.AnalyticsType.start_button);

        objTitleUI.SetActive(false);
        // 타이틀 터치 시 전면 광고 (광고 제거 시 로드되지 않음).
        if (AdManager.getInstance.IsLoadedInterstitialTitleAD())
            AdManager.getInstance.LoadInterstitialTitleAD();
        PlayerInfoManager.getInstance.ShowHeartUI();
        AudioManager.getInstance.PlayMainMenuBgm();

        SetOptionMusicButtonSprite();
        SetOptionSEButtonSprite();
    }
    #endregion

    #region 스테이지
    /// <summary>
    /// 스테이지 슬롯 클릭시 정보 팝업 보여줌.
    /// </summary>
    /// <param name="stageNum">스테이지 번호.</param>
    public void OnClickedPopupItemButton(int stageNum)
    {
        PlayerInfoManager.getInstance.InitStageInfo(stageNum);
        slotStageInfo.Init(stageNum);
        objInfoPopup.SetActive(true);
    }

    public bool IsActivedInfoPopup()
    {
        return objInfoPopup.activeSelf;
    }

    public bool IsActivedPopup()
    {
        return objInfoPopup.activeSelf;
    }

    public void OnClickClosePopupButton()
    {
        objInfoPopup.SetActive(false);
    }

    /// <summary>
    /// 선택한 스테이지 시작.
    /// </summary>
    public void StageStart()
    {
        int stageNum = PlayerInfoManager.getInstance.StageNum;
        if (stageNum > 9900)
        {
            // 순위전 시작 (9901~9905 순서대로 MoveScore, MoveLink, TimeScore, TimeLink, Combo).
            AnalyticsManager.getInstance.SendAnalyticsEvent(AnalyticsManager.AnalyticsType.Stage_Rank_MoveScore_Start + (stageNum - 9901));
        }

        objInfoPopup.SetActive(false);
        objInfoRankPopup.SetActive(false);
        objRankSelectPopup.SetActive(false);
        objStageMenu.SetActive(false);
        PlayerInfoManager.getInstance.HideHeartUI();

        // 게임 음악은 GameMaster의 시작 처리가 틀어줌.
        GameMaster.getInstance.StartGame();
    }

    /// <summary>
    /// 스테이지 종료 후 메뉴로 이동.
    /// </summary>
    public void OnClickStageEndButton()
    {
        GameMaster.getInstance.EndStage();
        StartCoroutine(PlayHideGameUI());

        objInfoPopup.SetActive(false);
        objInfoRankPopup.SetActive(false);
        objReviewPopup.SetActive(false);
        objStageMenu.SetActive(true);
        InitStageSlots();

        // EndStage가 백키를 막으므로 메뉴에서 다시 풀어줌.
        PlayerInfoManager.getInstance.IsBackKeyBlock = false;
        PlayerInfoManager.getInstance.ShowHeartUI();
        AudioManager.getInstance.PlayMainMenuBgm();
    }

    /// <summary>
    /// 게임 UI 숨김. 정보 팝업을 닫고 나올 때는 호출한 쪽이 검은 화면을 켜므로 한 프레임 뒤에 숨김.
    /// </summary>
    private IEnumerator PlayHideGameUI()
    {
        yield return null;

        UIManager.getInstance.HideStageClearUI();
        UIManager.getInstance.HideRankStageClearUI();
        UIManager.getInstance.HideGameOverUI();
        UIManager.getInstance.HideGamePauseUI();
        UIManager.getInstance.SetActiveMainUI(false);
    }
    #endregion

    #region 순위전
    public void OnClickedShowRankGameSelectButton()
    {
        objRankSelectPopup.SetActive(true);
    }

    public bool IsActivedRankSelectPopup()
    {
        return objRankSelectPopup.activeSelf;
    }

    public void OnClickedHideRankGameSelectButton()
    {
        objRankSelectPopup.SetActive(false);
    }

    /// <summary>
    /// 순위전 선택시 정보 팝업 보여줌.
    /// </summary>
    /// <param name="type">순위전 종류 (0~4).</param>
    public void OnClickedRankGameButton(int type)
    {
        PlayerInfoManager.getInstance.InitStageInfo(9901 + type);

        var player = PlayerInfoManager.getInstance;
        int[] records = { player.RankRecordTurnScore, player.RankRecordTurnLink, player.RankRecordTimeScore, player.RankRecordTimeLink, player.RankRecordCombo };
        textRankRecord.text = records[type].ToString();

        imageRankModeTitle.sprite = GetLangSprite(ResourceManager.getInstance.rankModeTitleENSprites[type], ResourceManager.getInstance.rankModeTitleKRSprites[type], ResourceManager.getInstance.rankModeTitleJPSprites[type]);
        imageRankModeTitle.SetNativeSize();

        objInfoRankPopup.SetActive(true);
    }

    public bool IsActivedInfoRankPopup()
    {
        return objInfoRankPopup.activeSelf;
    }

    public void OnClickedHideInfoRankButton()
    {
        objInfoRankPopup.SetActive(false);
    }
    #endregion

    #region 팝업
    public void ShowExitGamePopup()
    {
        objExitPopup.SetActive(true);
        // 종료 팝업 배너: 로드되면 보여짐 (타이틀, 게임 중에는 AdManager가 숨김).
        AdManager.getInstance.PreLoadQuitBannerAD();
    }

    public bool IsActivedExitPopup()
    {
        return objExitPopup.activeSelf;
    }

    public void OnClickedCloseQuitPopupButton()
    {
        objExitPopup.SetActive(false);
        AdManager.getInstance.HideQuitBannerAD();
    }

    public void OnClickedQuitGameButton()
    {
        Application.Quit();
    }

    /// <summary>
    /// 클리어 후 다음 스테이지로 갈 때 리뷰 팝업 보여줌. 닫으면 다음 스테이지 정보 팝업이 열림.
    /// </summary>
    public void ShowReviewPopup()
    {
        objReviewPopup.SetActive(true);
    }

    public bool IsActivedEventPopup()
    {
        return objReviewPopup.activeSelf;
    }

    public void OnClickedCloseReviewPopup()
    {
        objReviewPopup.SetActive(false);

        if (PlayerInfoManager.getInstance.IsGaming)
        {
            OnClickedPopupItemButton(PlayerInfoManager.getInstance.StageNum);
        }
    }

    public bool IsActivedRewardPopup()
    {
        return objRewardPopup.activeSelf;
    }

    public void OnClickedCloseRewardButton()
    {
        objRewardPopup.SetActive(false);
    }

    public bool IsActivedTutoInfoPopup()
    {
        return objTutoInfoPopup.activeSelf;
    }

    public void HideTutoInfoPopup()
    {
        objTutoInfoPopup.SetActive(false);
    }

    public void SetWaitFrameBlack(bool isOn)
    {
        objWaitFrame.SetActive(isOn);
    }
    #endregion

    #region 로비 버튼
    /// <summary>
    /// 로비 광고 버튼: 보상 단계 팝업을 보여줌.
    /// </summary>
    public void OnClickedRewardAdButton()
    {
        AnalyticsManager.getInstance.SendAnalyticsEvent(AnalyticsManager.AnalyticsType.Lobby_Reward_Button);
        PlayerInfoManager.getInstance.OnClickedRewardToGoldButton();
    }

    /// <summary>
    /// 광고 보상 후 로비 광고 버튼 숨김.
    /// </summary>
    public void OnClickedAdButton()
    {
        objAdButton.SetActive(false);
    }

    public void OnClickedLeaderBoardButton()
    {
        AnalyticsManager.getInstance.SendAnalyticsEvent(AnalyticsManager.AnalyticsType.Lobby_Google_Rank);
        GPGManager.getInstance.ShowLeaderBoard();
    }

    public void OnClickedAchievementButton()
    {
        AnalyticsManager.getInstance.SendAnalyticsEvent(AnalyticsManager.AnalyticsType.Lobby_Google_Ach);
        GPGManager.getInstance.ShowAchievements();
    }

    /// <summary>
    /// 로비 구글 버튼: 로그아웃 중이면 로그인, 로그인 중이면 로그아웃.
    /// </summary>
    public void OnClickedGoogleButton()
    {
        if (GPGManager.getInstance.Authenticated)
        {
            GPGManager.getInstance.LogoutGooglePlayGames();
            imageGoogleButton.sprite = ResourceManager.getInstance.LoginSprite;
        }
        else
        {
            AnalyticsManager.getInstance.SendAnalyticsEvent(AnalyticsManager.AnalyticsType.Google_login);
            GPGManager.getInstance.LoginGooglePlayGames();
        }
    }
    #endregion

    #region 저장
    public void OnClickSaveGameButton()
    {
        GPGManager.getInstance.BackgroundSaveState(GameProgress.getInstance.ToBytes(), OnSavedGame, OnWaitSaveLoad);
    }

    public void OnClickLoadGameButton()
    {
        GPGManager.getInstance.BackgroundLoadState(OnLoadedGame, OnWaitSaveLoad);
    }

    private void OnWaitSaveLoad()
    {
        SetWaitFrameBlack(true);
    }

    private void OnSavedGame(string day, string time, bool isSuccess)
    {
        SetWaitFrameBlack(false);
    }

    /// <summary>
    /// 클라우드 데이터 불러오기: 별 기록을 저장하고 플레이어 정보와 슬롯을 새로 읽음.
    /// </summary>
    private void OnLoadedGame(byte[] data, bool isSuccess)
    {
        SetWaitFrameBlack(false);

        // 빈 저장 슬롯은 불러올 것이 없음.
        if (!isSuccess || data == null || data.Length == 0) return;

        GameProgress.getInstance.MergeWith(data);

        for (int i = 0; i < slotStages.Length; i++)
        {
            PlayerPrefs.SetInt(string.Format("Stage_{0}_Star", i + 1), GameProgress.getInstance.GetData(i + 1));
        }
        PlayerPrefs.Save();

        PlayerInfoManager.getInstance.Init();
        InitStageSlots();
    }
    #endregion

    #region 설정
    public void OnClickedOptionMusicButton()
    {
        AudioManager.getInstance.ChangeMusicVolume();
        SetOptionMusicButtonSprite();
    }

    public void OnClickedOptionSEButton()
    {
        AudioManager.getInstance.ChangeSEVolume();
        SetOptionSEButtonSprite();
    }

    public void SetOptionMusicButtonSprite()
    {
        bool isOn = AudioManager.getInstance.IsMusicOn;
        imageOptionMusic.sprite = isOn ? ResourceManager.getInstance.bgmOnSprite : ResourceManager.getInstance.bgmOffSprite;
        imagePauseMusic.sprite = isOn ? ResourceManager.getInstance.bgm2OnSprite : ResourceManager.getInstance.bgm2OffSprite;
    }

    public void SetOptionSEButtonSprite()
    {
        bool isOn = AudioManager.getInstance.IsSEOn;
        imageOptionSE.sprite = isOn ? ResourceManager.getInstance.SEOnSprite : ResourceManager.getInstance.SEOffSprite;
        imagePauseSE.sprite = isOn ? ResourceManager.getInstance.SE2OnSprite : ResourceManager.getInstance.SE2OffSprite;
    }

    /// <summary>
    /// 언어 선택.
    /// </summary>
    /// <param name="index">언어 코드.</param>
    public void OnClickedLanguageButton(int index)
    {
        PlayerInfoManager.getInstance.SetLanguage(index);
        SetLanguageImage();
        PlayerInfoManager.getInstance.HideOptionLangPopup();
    }

    /// <summary>
    /// 언어에 따른 로비 이미지 설정 (한국어, 일본어 외에는 영어).
    /// </summary>
    private void SetLanguageImage()
    {
        var resource = ResourceManager.getInstance;
        imageTitleLogo.sprite = PlayerInfoManager.getInstance.LangType == DataMaster.LanguageType.Japanese ? resource.titleLogoSpriteJP : resource.titleLogoSpriteEN;
        imageTitleText.sprite = GetLangSprite(resource.titleLogoTextEN, resource.titleLogoTextKR, resource.titleLogoTextJP);
        imageStartButtonText.sprite = GetLangSprite(resource.startGameButtonTextEN, resource.startGameButtonTextKR, resource.startGameButtonTextJP);
        imageRankButtonText.sprite = GetLangSprite(resource.rankButtonTextEN, resource.rankButtonTextKR, resource.rankButtonTextJP);
    }

    private Sprite GetLangSprite(Sprite en, Sprite kr, Sprite jp)
    {
        switch (PlayerInfoManager.getInstance.LangType)
        {
            case DataMaster.LanguageType.Korean:
                return kr;
            case DataMaster.LanguageType.Japanese:
                return jp;
            default:
                return en;
        }
    }
    #endregion
}
