// TEMPORARY: signatures of the missing UIManager members (issue 5) so the build compiles while they
// are written; each member leaves this file when its real body lands. Delete the file then.
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public partial class UIManager : MonoBehaviour
{
    public bool IsActivedPausePopup() { throw new NotImplementedException("gap"); }
    public bool IsActivedTipPopup() { throw new NotImplementedException("gap"); }
    public bool IsActivedClearPopup() { throw new NotImplementedException("gap"); }
    public bool IsActivedContinuePopup() { throw new NotImplementedException("gap"); }
    public bool IsActivedRankClearPopup() { throw new NotImplementedException("gap"); }
    public bool IsActivedRankContinuePopup() { throw new NotImplementedException("gap"); }
    public bool IsActivedGameOverPopup() { throw new NotImplementedException("gap"); }
    public bool IsActivedTutorialFrame() { throw new NotImplementedException("gap"); }
    public void SetItemButton(int index, bool isOn) { throw new NotImplementedException("gap"); }
    public void SetItemButtonEffect(int index, bool isOn) { throw new NotImplementedException("gap"); }
    public void SetItemCountText(DataMaster.ItemType type, int count) { throw new NotImplementedException("gap"); }
    public void ShowItemInfoFrame(DataMaster.ItemType type) { throw new NotImplementedException("gap"); }
    public void HideItemInfoFrame() { throw new NotImplementedException("gap"); }
    public void SetActiveTipPopup(bool isOn) { throw new NotImplementedException("gap"); }
    public void ChangeTipFrame() { throw new NotImplementedException("gap"); }
    public void PlayTutorialHandMove(Vector2 from, Vector2 to, float time) { throw new NotImplementedException("gap"); }
    public void StopTutorialHandMove() { throw new NotImplementedException("gap"); }
    public void PlayTutorialHandClick(Vector2 pos) { throw new NotImplementedException("gap"); }
    public void SetPositionTutorialHandClick(Vector2 pos) { throw new NotImplementedException("gap"); }
    public void StopTutorialHandClick() { throw new NotImplementedException("gap"); }
    public void ShowTutoFocusHandFrame() { throw new NotImplementedException("gap"); }
    public void ShowTutoMissionInfoHand(int stageNum) { throw new NotImplementedException("gap"); }
    public void HideTutoMissionInfoHand() { throw new NotImplementedException("gap"); }
    public void SetMissionNum(int stageNum) { throw new NotImplementedException("gap"); }
    public void SetActiveFeverHand(bool isOn) { throw new NotImplementedException("gap"); }
    public void SetActiveHelpMark(bool isOn, int index) { throw new NotImplementedException("gap"); }
    public void SetTargetHelpMark(Vector3 pos) { throw new NotImplementedException("gap"); }
    public void SetActiveTopFrameBack(bool isOn) { throw new NotImplementedException("gap"); }
    public void ResetGameUIAnim() { throw new NotImplementedException("gap"); }
    IEnumerator PlayScoreUpEffect(Text text, int from, int to, bool isFlag) { throw new NotImplementedException("gap"); }
    public void StartGetFeverCoinEffect(int index) { throw new NotImplementedException("gap"); }
    public void ResetGetFeverCoinEffect() { throw new NotImplementedException("gap"); }
    public void ShowClearCharEffect() { throw new NotImplementedException("gap"); }
    public void ShowLimitDiscount() { throw new NotImplementedException("gap"); }
}
