// TEMPORARY skeleton (issue 9): the members MenuManager's callers use, so the build compiles while the
// lobby is written. Every body here is replaced by the real one.
using System;
using UnityEngine;

public class MenuManager : MonoBehaviour
{
    private static MenuManager instance;

    public static MenuManager getInstance
    {
        get
        {
            if (instance == null)
                instance = FindObjectOfType(typeof(MenuManager)) as MenuManager;

            return instance;
        }
    }

    public bool debugMode;

    public void SetWaitFrameBlack(bool isOn) { throw new NotImplementedException("gap"); }
    public void OnClickedAdButton() { throw new NotImplementedException("gap"); }
    public void OnClickSaveGameButton() { throw new NotImplementedException("gap"); }
    public void OnClickLoadGameButton() { throw new NotImplementedException("gap"); }
    public bool IsActiveTitleUI() { throw new NotImplementedException("gap"); }
    public bool IsActiveTitleButton() { throw new NotImplementedException("gap"); }
    public void ShowExitGamePopup() { throw new NotImplementedException("gap"); }
    public bool IsActivedExitPopup() { throw new NotImplementedException("gap"); }
    public void OnClickedCloseQuitPopupButton() { throw new NotImplementedException("gap"); }
    public void ShowReviewPopup() { throw new NotImplementedException("gap"); }
    public bool IsActivedEventPopup() { throw new NotImplementedException("gap"); }
    public void OnClickedCloseReviewPopup() { throw new NotImplementedException("gap"); }
    public void OnClickedPopupItemButton(int stageNum) { throw new NotImplementedException("gap"); }
    public bool IsActivedInfoPopup() { throw new NotImplementedException("gap"); }
    public void OnClickClosePopupButton() { throw new NotImplementedException("gap"); }
    public void StageStart() { throw new NotImplementedException("gap"); }
    public bool IsActivedInfoRankPopup() { throw new NotImplementedException("gap"); }
    public void OnClickedHideInfoRankButton() { throw new NotImplementedException("gap"); }
    public bool IsActivedRankSelectPopup() { throw new NotImplementedException("gap"); }
    public void OnClickedHideRankGameSelectButton() { throw new NotImplementedException("gap"); }
    public bool IsActivedRewardPopup() { throw new NotImplementedException("gap"); }
    public void OnClickedCloseRewardButton() { throw new NotImplementedException("gap"); }
    public bool IsActivedTutoInfoPopup() { throw new NotImplementedException("gap"); }
    public void HideTutoInfoPopup() { throw new NotImplementedException("gap"); }
    public bool IsActivedPopup() { throw new NotImplementedException("gap"); }
    public void OnClickStageEndButton() { throw new NotImplementedException("gap"); }
    public void SetOptionMusicButtonSprite() { throw new NotImplementedException("gap"); }
    public void SetOptionSEButtonSprite() { throw new NotImplementedException("gap"); }
}
