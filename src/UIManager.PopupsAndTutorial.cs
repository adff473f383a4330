/*
 * Drives the in-game overlays: the continue and pause popups, the tutorial panels with their focus
 * box and pointing hand, the tip pages, floating chain and score numbers, banner texts,
 * mission-step marks and item controls. Many methods toggle GameObjects and rewind a position
 * tween before playing it, so each showing slides in from the tween's start. Text comes from
 * TextMaster in PlayerInfoManager's language, and sprites come from ResourceManager, with
 * SetNativeSize after each sprite swap. Tutorial steps arrive as integers that pick a sprite, a
 * text and a hand or focus layout. The hand runs in coroutines started by name, and each play
 * method stops the running ones before starting its own, so only one hand loop runs at a time.
 */
using UnityEngine;
using System.Collections;
using DataMaster;
using UnityEngine.UI;


public partial class UIManager : MonoBehaviour 
{
    /******************* 게임 컨티뉴 팝업 함수 리스트 *******************/
    public void ShowGameContinueUI(LimitType type, RankGameType rankType = RankGameType.End, int rankBestScore = 0, int rankGameScore = 0)
    {
        // Shows the continue offer. RankGameType.End, the default, means an ordinary game and
        // opens the plain popup; any other rank type opens the rank popup with its scores. The
        // full backdrop goes on first, and the chain number, the score-up value and the stage
        // ready/go effects are hidden so none of them stays over the popup.
        SetActiveAllBlackFrame(true);
        chainValue.gameObject.SetActive(false);
        scoreUpValue.gameObject.SetActive(false);
        objStageReadyEffect.SetActive(false);
        objStageGoEffect.SetActive(false);

        // Rank branch: the mark image is hidden and the frame slides in from its tween start. Only
        // the time image or the turn image is shown, to match the limit type; a type that is
        // neither Time nor Turn shows neither image.
        if(rankType != RankGameType.End)
        {
            imageRankModeContinueMark.gameObject.SetActive(false);
            objRankGameContinueFrame.SetActive(true);
            tweenPositionPopupRankContinue.ResetToBeginning();
            tweenPositionPopupRankContinue.PlayForward();

            objRankContinueTimeImage.SetActive(type == LimitType.Time);
            objRankContinueTurnImage.SetActive(type == LimitType.Turn);

            // Scores are shown as they are passed in, and nothing here compares them. A rank type
            // outside the five cases leaves the description text as it was.
            textRankModeContinueBestScore.text = rankBestScore.ToString();
            textRankModeContinueScore.text = rankGameScore.ToString();
            switch(rankType)
            {
                case RankGameType.TurnScore:
                    textRankModeContinueDesc.text = TextMaster.getInstance.GetText(TextMaster.TextCode.RankModeDesc1, PlayerInfoManager.getInstance.LangType);
                    break;
                case RankGameType.TurnLink:
                    textRankModeContinueDesc.text = TextMaster.getInstance.GetText(TextMaster.TextCode.RankModeDesc2, PlayerInfoManager.getInstance.LangType);
                    break;
                case RankGameType.TimeScore:
                    textRankModeContinueDesc.text = TextMaster.getInstance.GetText(TextMaster.TextCode.RankModeDesc3, PlayerInfoManager.getInstance.LangType);
                    break;
                case RankGameType.TimeLink:
                    textRankModeContinueDesc.text = TextMaster.getInstance.GetText(TextMaster.TextCode.RankModeDesc4, PlayerInfoManager.getInstance.LangType);
                    break;
                case RankGameType.Combo:
                    textRankModeContinueDesc.text = TextMaster.getInstance.GetText(TextMaster.TextCode.RankModeDesc5, PlayerInfoManager.getInstance.LangType);
                    break;
            }

            // The ad caption is an image, not text, so it is chosen per language. Korean and
            // Japanese have their own sprites, and every other language falls back to the English
            // one; the limit type then picks the turn or time version.
            switch(PlayerInfoManager.getInstance.LangType)
            {
                case LanguageType.Korean:
                    imageRankContinueAdText.sprite = type == LimitType.Turn ? ResourceManager.getInstance.rankContinueAdTurnKR : ResourceManager.getInstance.rankContinueAdTimeKR;
                    break;
                case LanguageType.Japanese:
                    imageRankContinueAdText.sprite = type == LimitType.Turn ? ResourceManager.getInstance.rankContinueAdTurnJP : ResourceManager.getInstance.rankContinueAdTimeJP;
                    break;
                default:
                    imageRankContinueAdText.sprite = type == LimitType.Turn ? ResourceManager.getInstance.rankContinueAdTurnEN : ResourceManager.getInstance.rankContinueAdTimeEN;
                    break;
            }
            // Sprites differ in size, so the image is resized to match the new sprite.
            imageRankContinueAdText.SetNativeSize();
        }
        else
        {
            // Plain branch: it uses the same slide-in and the same time/turn image choice, and
            // takes its caption from the same rankContinueAd sprite set, chosen by language.
            objGameContinueFrame.SetActive(true);
            tweenPositionPopupContinue.ResetToBeginning();
            tweenPositionPopupContinue.PlayForward();

            objAdContinueTimeImage.SetActive(type == LimitType.Time);
            objAdContinueTurnImage.SetActive(type == LimitType.Turn);

            switch(PlayerInfoManager.getInstance.LangType)
            {
                case LanguageType.Korean:
                    imageContinueAdText.sprite = type == LimitType.Turn ? ResourceManager.getInstance.rankContinueAdTurnKR : ResourceManager.getInstance.rankContinueAdTimeKR;
                    break;
                case LanguageType.Japanese:
                    imageContinueAdText.sprite = type == LimitType.Turn ? ResourceManager.getInstance.rankContinueAdTurnJP : ResourceManager.getInstance.rankContinueAdTimeJP;
                    break;
                default:
                    imageContinueAdText.sprite = type == LimitType.Turn ? ResourceManager.getInstance.rankContinueAdTurnEN : ResourceManager.getInstance.rankContinueAdTimeEN;
                    break;
            }
            imageContinueAdText.SetNativeSize();
        }
        // The heart display is shown for both popups; HideGameContinueUI hides it again.
        PlayerInfoManager.getInstance.ShowHeartUI();
    }

    public void HideGameContinueUI()
    {
        // Both frames are closed, whichever one was opened. The full backdrop is not touched here,
        // so the caller turns it off.
        objGameContinueFrame.SetActive(false);
        objRankGameContinueFrame.SetActive(false);
        PlayerInfoManager.getInstance.HideHeartUI();
    }

    public bool IsActivedContinuePopup()
    {
        // activeSelf reads the frame's own flag, so this is true even while a parent object is
        // inactive.
        return objGameContinueFrame.activeSelf;
    }

    public bool IsActivedRankContinuePopup()
    {
        return objRankGameContinueFrame.activeSelf;
    }

    /******************* 튜토리얼 메세지 표시 리스트 *******************/
    public void ShowTutoObject(int step)
    {
        // The coroutine is started from an enumerator, not by name, so the name-based
        // StopCoroutine calls elsewhere do not stop it.
        StartCoroutine(PlayShowTutoObject(step));
    }

    IEnumerator PlayShowTutoObject(int step)
    {
        // Steps past the end of tutotialImage reuse the last sprite: with 30 sprites, step 37
        // shows index 29. The text below is still chosen from step itself, not from the clamped
        // index.
        int spriteIndex = step;
        if(spriteIndex >= ResourceManager.getInstance.tutotialImage.Length)
        {
            spriteIndex = ResourceManager.getInstance.tutotialImage.Length -1;
        }
        imageTutorialText.gameObject.SetActive(true);
        imageTutorialText.sprite = ResourceManager.getInstance.tutotialImage[spriteIndex];
        imageTutorialText.SetNativeSize();
        // In the full layout the picture sits 200 units above centre and the text 185 below;
        // ShowTutoSmallObject uses a higher layout.
        imageTutorialText.transform.localPosition = new Vector3(0f, 200f, 0f);
        textTutorialDesc.transform.localPosition = new Vector3(0f, -185f, 0f);

        // Each step maps to one, two or three TextMaster entries joined by newlines. Several steps
        // share a text (6, 33, 34 and 37; 10 to 12; 15 and 16; 24 to 26). Steps 21, 30, 31, 35 and
        // any unlisted step get an empty string.
        switch(step)
        {
            case 0:
                textTutorialDesc.text = string.Format("{0}\n{1}", TextMaster.getInstance.GetText(TextMaster.TextCode.Tutorial34, PlayerInfoManager.getInstance.LangType), TextMaster.getInstance.GetText(TextMaster.TextCode.Tutorial2, PlayerInfoManager.getInstance.LangType));
                break;
            case 1:
                textTutorialDesc.text = TextMaster.getInstance.GetText(TextMaster.TextCode.Tutorial3, PlayerInfoManager.getInstance.LangType);
                break;
            case 2:
                textTutorialDesc.text = TextMaster.getInstance.GetText(TextMaster.TextCode.Tutorial4, PlayerInfoManager.getInstance.LangType);
                break;
            case 3:
                textTutorialDesc.text = TextMaster.getInstance.GetText(TextMaster.TextCode.Tutorial5, PlayerInfoManager.getInstance.LangType);
                break;
            case 4:
                textTutorialDesc.text = TextMaster.getInstance.GetText(TextMaster.TextCode.Tutorial8, PlayerInfoManager.getInstance.LangType);
                break;
            case 5:
                textTutorialDesc.text = TextMaster.getInstance.GetText(TextMaster.TextCode.Tutorial15, PlayerInfoManager.getInstance.LangType);
                break;
            case 6:
            case 33:
            case 34:
            case 37:
                textTutorialDesc.text = TextMaster.getInstance.GetText(TextMaster.TextCode.Tutorial33, PlayerInfoManager.getInstance.LangType);
                break;
            case 7:
                textTutorialDesc.text = TextMaster.getInstance.GetText(TextMaster.TextCode.Tutorial11, PlayerInfoManager.getInstance.LangType);
                break;
            case 8:
                textTutorialDesc.text = TextMaster.getInstance.GetText(TextMaster.TextCode.Tutorial23, PlayerInfoManager.getInstance.LangType);
                break;
            case 9:
                textTutorialDesc.text = TextMaster.getInstance.GetText(TextMaster.TextCode.Tutorial24, PlayerInfoManager.getInstance.LangType);
                break;
            case 10:
                textTutorialDesc.text = string.Format("{0}\n{1}", TextMaster.getInstance.GetText(TextMaster.TextCode.Tutorial25, PlayerInfoManager.getInstance.LangType), TextMaster.getInstance.GetText(TextMaster.TextCode.Tutorial26, PlayerInfoManager.getInstance.LangType));
                break;
            case 11:
                textTutorialDesc.text = string.Format("{0}\n{1}", TextMaster.getInstance.GetText(TextMaster.TextCode.Tutorial25, PlayerInfoManager.getInstance.LangType), TextMaster.getInstance.GetText(TextMaster.TextCode.Tutorial26, PlayerInfoManager.getInstance.LangType));
                break;
            case 12:
                textTutorialDesc.text = string.Format("{0}\n{1}", TextMaster.getInstance.GetText(TextMaster.TextCode.Tutorial25, PlayerInfoManager.getInstance.LangType), TextMaster.getInstance.GetText(TextMaster.TextCode.Tutorial26, PlayerInfoManager.getInstance.LangType));
                break;
            case 13:
                textTutorialDesc.text = TextMaster.getInstance.GetText(TextMaster.TextCode.Tutorial12, PlayerInfoManager.getInstance.LangType);
                break;
            case 14:
                textTutorialDesc.text = TextMaster.getInstance.GetText(TextMaster.TextCode.Tutorial30, PlayerInfoManager.getInstance.LangType);
                break;
            case 15:
                textTutorialDesc.text = TextMaster.getInstance.GetText(TextMaster.TextCode.Tutorial13, PlayerInfoManager.getInstance.LangType);
                break;
            case 16:
                textTutorialDesc.text = TextMaster.getInstance.GetText(TextMaster.TextCode.Tutorial13, PlayerInfoManager.getInstance.LangType);
                break;
            case 17:
                textTutorialDesc.text = TextMaster.getInstance.GetText(TextMaster.TextCode.Tutorial14, PlayerInfoManager.getInstance.LangType);
                break;
            case 18:
                textTutorialDesc.text = TextMaster.getInstance.GetText(TextMaster.TextCode.Tutorial9, PlayerInfoManager.getInstance.LangType);
                break;
            case 19:
                textTutorialDesc.text = TextMaster.getInstance.GetText(TextMaster.TextCode.Tutorial10, PlayerInfoManager.getInstance.LangType);
                break;
            case 20:
                textTutorialDesc.text = string.Format("{0}\n{1}", TextMaster.getInstance.GetText(TextMaster.TextCode.Tutorial19, PlayerInfoManager.getInstance.LangType), TextMaster.getInstance.GetText(TextMaster.TextCode.Tutorial20, PlayerInfoManager.getInstance.LangType));
                break;
            case 21:
                textTutorialDesc.text = string.Empty;
                break;
            case 22:
                textTutorialDesc.text = string.Format("{0}\n{1}", TextMaster.getInstance.GetText(TextMaster.TextCode.Tutorial15, PlayerInfoManager.getInstance.LangType), TextMaster.getInstance.GetText(TextMaster.TextCode.Tutorial16, PlayerInfoManager.getInstance.LangType));
                break;
            case 23:
                textTutorialDesc.text = TextMaster.getInstance.GetText(TextMaster.TextCode.Tutorial16, PlayerInfoManager.getInstance.LangType);
                break;
            case 24:
            case 25:
            case 26:
                textTutorialDesc.text = string.Format("{0}\n{1}", TextMaster.getInstance.GetText(TextMaster.TextCode.Tutorial17, PlayerInfoManager.getInstance.LangType), TextMaster.getInstance.GetText(TextMaster.TextCode.Tutorial18, PlayerInfoManager.getInstance.LangType));
                break;
            case 27:
                textTutorialDesc.text = TextMaster.getInstance.GetText(TextMaster.TextCode.Tutorial22, PlayerInfoManager.getInstance.LangType);
                break;
            case 28:
                textTutorialDesc.text = string.Format("{0}\n{1}\n{2}", TextMaster.getInstance.GetText(TextMaster.TextCode.Tutorial27, PlayerInfoManager.getInstance.LangType), TextMaster.getInstance.GetText(TextMaster.TextCode.Tutorial28, PlayerInfoManager.getInstance.LangType),TextMaster.getInstance.GetText(TextMaster.TextCode.Tutorial29, PlayerInfoManager.getInstance.LangType));
                break;
            case 29:
                textTutorialDesc.text = TextMaster.getInstance.GetText(TextMaster.TextCode.Tutorial21, PlayerInfoManager.getInstance.LangType);
                break;
            case 30:
                textTutorialDesc.text = string.Empty;
                break;
            case 31:
                textTutorialDesc.text = string.Empty;
                break;
            case 32:
            textTutorialDesc.text = TextMaster.getInstance.GetText(TextMaster.TextCode.Tutorial6, PlayerInfoManager.getInstance.LangType);
                break;
            case 35:
                textTutorialDesc.text = string.Empty;
                break;
            case 36:
                textTutorialDesc.text = TextMaster.getInstance.GetText(TextMaster.TextCode.Tutorial31, PlayerInfoManager.getInstance.LangType);
                break;
            case 38:
                textTutorialDesc.text = string.Format("{0}\n{1}", TextMaster.getInstance.GetText(TextMaster.TextCode.Tutorial35, PlayerInfoManager.getInstance.LangType), TextMaster.getInstance.GetText(TextMaster.TextCode.Tutorial2, PlayerInfoManager.getInstance.LangType));
                break;
            default:
                textTutorialDesc.text = string.Empty;
                break;
        }

        // The text stays hidden while the frame slides in, and it appears after the 0.5 second
        // wait below.
        textTutorialDesc.gameObject.SetActive(false);
        // Steps 8, 15 and 16 show a swipe hand that moves left to right along y = -390 over 2
        // seconds, and they leave the partial backdrop as it is. The tap loop is stopped first so
        // it does not run alongside the swipe. Every other step hides the hand and darkens the
        // screen.
        if(step == 15 || step == 16 || step == 8)
        {
            StopTutorialHandClick();
            PlayTutorialHandMove(new Vector2(-290f, -390f), new Vector2(290f, -390f), 2f);

            // SetActiveTutorialFrame rewinds the in-tween, so PlayForward slides the frame in from
            // its start.
            SetActiveTutorialFrame(true);
            tweenPosTutoIn.PlayForward();
        }
        else
        {
            HideTutorialHand();

            SetActiveBlackFrame(true);
            SetActiveTutorialFrame(true);
            tweenPosTutoIn.PlayForward();
        }
        // This is half a second, the same wait PlayHideTutoObject uses before it closes the frame.
        yield return new WaitForSeconds(0.5f);
        textTutorialDesc.gameObject.SetActive(true);
    }

    public void ShowTutoSmallObject(int step)
    {
        // Uses the same clamp as the full version, checked against tutotialImageSmall.
        int spriteIndex = step;
        if(spriteIndex >= ResourceManager.getInstance.tutotialImageSmall.Length)
        {
            spriteIndex = ResourceManager.getInstance.tutotialImageSmall.Length -1;
        }
        imageTutorialText.gameObject.SetActive(true);
        imageTutorialText.sprite = ResourceManager.getInstance.tutotialImageSmall[spriteIndex];
        imageTutorialText.SetNativeSize();
        // The picture sits 400 units and the text 200 units above centre. The text is hidden and
        // is not shown again here; ShowTextTutorialDesc reveals it.
        imageTutorialText.transform.localPosition = new Vector3(0f, 400f, 0f);
        textTutorialDesc.transform.localPosition = new Vector3(0f, 200f, 0f);
        textTutorialDesc.gameObject.SetActive(false);
        // Only steps 0 to 3, 9 and 24 set a text. There is no default, so any other step keeps the
        // text from the previous tutorial message.
        switch(step)
        {
            case 0:
                textTutorialDesc.text = TextMaster.getInstance.GetText(TextMaster.TextCode.Tutorial34, PlayerInfoManager.getInstance.LangType);
                break;
            case 1:
                textTutorialDesc.text = TextMaster.getInstance.GetText(TextMaster.TextCode.Tutorial3, PlayerInfoManager.getInstance.LangType);
                break;
            case 2:
                textTutorialDesc.text = TextMaster.getInstance.GetText(TextMaster.TextCode.Tutorial4, PlayerInfoManager.getInstance.LangType);
                break;
            case 3:
                textTutorialDesc.text = TextMaster.getInstance.GetText(TextMaster.TextCode.Tutorial5, PlayerInfoManager.getInstance.LangType);
                break;
            case 9:
            textTutorialDesc.text = TextMaster.getInstance.GetText(TextMaster.TextCode.Tutorial6, PlayerInfoManager.getInstance.LangType);
                break;
            case 24:
                textTutorialDesc.text = string.Format("{0}\n{1}", TextMaster.getInstance.GetText(TextMaster.TextCode.Tutorial35, PlayerInfoManager.getInstance.LangType), TextMaster.getInstance.GetText(TextMaster.TextCode.Tutorial2, PlayerInfoManager.getInstance.LangType));
                break;
        }

        HideTutorialHand();

        // Unlike the full version, this turns the partial backdrop off, leaving the board visible.
        SetActiveBlackFrame(false);
        SetActiveTutorialFrame(true);
        tweenPosTutoIn.PlayForward();
    }

    public void ShowTextTutorialDesc()
    {
        textTutorialDesc.gameObject.SetActive(true);
    }

    public void HideTutoImageText()
    {
        imageTutorialText.gameObject.SetActive(false);
    }

    /******************* 튜토리얼 포커스 오브젝! *******************/
    public void ShowTutoFocusObject(int step)
    {
        transTutorialFocusBox.gameObject.SetActive(true);
        // The box caption is always the NewItem text, set before the step decides where the box
        // goes.
        textTutorialFocusBox.text = TextMaster.getInstance.GetText(TextMaster.TextCode.NewItem, PlayerInfoManager.getInstance.LangType);

        // Steps 0, 1 and 7 put the box near the top (y 650 to 680) and use SetFocusArrowPos(true);
        // steps 2 to 6 put it at y -482.5 and use SetFocusArrowPos(false). Steps 0 to 2 hide the
        // item popup. Steps 3 to 7 show it mirrored from the box: a box at (-295, -482.5) puts the
        // popup at (295, 567.5). Steps outside 0 to 7 only show the box where it was last left.
        switch(step)
        {
            case 0:
                objFocusArrow.SetActive(true);
                imageNewItemPopup.gameObject.SetActive(false);
                SetFocusArrowPos(true);
                transTutorialFocusBox.localPosition = new Vector2(155f, 680f);
                break;
            case 1:
                objFocusArrow.SetActive(true);
                imageNewItemPopup.gameObject.SetActive(false);
                SetFocusArrowPos(true);
                transTutorialFocusBox.localPosition = new Vector2(-259f, 650f);
                break;
            case 2:
                objFocusArrow.SetActive(true);
                imageNewItemPopup.gameObject.SetActive(false);
                SetFocusArrowPos(false);
                transTutorialFocusBox.localPosition = new Vector2(-175f, -482.5f);
                break;
            case 3:
                objFocusArrow.SetActive(true);
                imageNewItemPopup.gameObject.SetActive(true);
                textNewItemText.text = TextMaster.getInstance.GetText(TextMaster.TextCode.NewItem, PlayerInfoManager.getInstance.LangType);
                SetFocusArrowPos(false);
                transTutorialFocusBox.localPosition = new Vector2(-295f, -482.5f);
                imageNewItemPopup.rectTransform.localPosition = new Vector3(295f, 567.5f);
                break;
            case 4:
                objFocusArrow.SetActive(true);
                imageNewItemPopup.gameObject.SetActive(true);
                textNewItemText.text = TextMaster.getInstance.GetText(TextMaster.TextCode.NewItem, PlayerInfoManager.getInstance.LangType);
                SetFocusArrowPos(false);
                transTutorialFocusBox.localPosition =  new Vector2(-175f, -482.5f);
                imageNewItemPopup.rectTransform.localPosition = new Vector3(175, 567.5f);
                break;
            case 5:
                objFocusArrow.SetActive(true);
                imageNewItemPopup.gameObject.SetActive(true);
                textNewItemText.text = TextMaster.getInstance.GetText(TextMaster.TextCode.NewItem, PlayerInfoManager.getInstance.LangType);
                SetFocusArrowPos(false);
                transTutorialFocusBox.localPosition = new Vector2(-55f, -482.5f);
                imageNewItemPopup.rectTransform.localPosition = new Vector3(55f, 567.5f);
                break;
            case 6:
                objFocusArrow.SetActive(true);
                imageNewItemPopup.gameObject.SetActive(true);
                textNewItemText.text = TextMaster.getInstance.GetText(TextMaster.TextCode.NewItem, PlayerInfoManager.getInstance.LangType);
                SetFocusArrowPos(false);
                transTutorialFocusBox.localPosition = new Vector2(135f, -482.5f);
                imageNewItemPopup.rectTransform.localPosition = new Vector3(-135f, 567.5f);
                break;
            case 7:
                objFocusArrow.SetActive(true);
                imageNewItemPopup.gameObject.SetActive(true);
                textNewItemText.text = TextMaster.getInstance.GetText(TextMaster.TextCode.TimeMode, PlayerInfoManager.getInstance.LangType);
                SetFocusArrowPos(true);
                transTutorialFocusBox.localPosition = new Vector2(-285f, 665f);
                imageNewItemPopup.rectTransform.localPosition = new Vector3(285f, -580f);
                break;
        }
    }


    private void SetFocusArrowPos(bool isDownPos)
    {
        // If the arrow has no RectTransform, nothing changes, including its tween.
        var rt = objFocusArrow.GetComponent<RectTransform>();
        if(rt)
        {
            // Down position: rotated 180 degrees about z and placed at (0, -100). Up position:
            // unrotated at (0, 100). Either way the tween restarts and bobs 20 units lower, for
            // example from (0, 100) to (0, 80).
            rt.localRotation = isDownPos ? Quaternion.Euler(new Vector3(0f, 0f, 180f)) : Quaternion.Euler(new Vector3(0f, 0f, 0f));
            Vector3 arrowPos = isDownPos ? new Vector2(0f, -100f) : new Vector2(0f, 100f);
            rt.localPosition = arrowPos;
            tweenPositionFocusArrow.from = arrowPos;
            tweenPositionFocusArrow.to = arrowPos + Vector3.up * -20f;
            tweenPositionFocusArrow.ResetToBeginning();
            tweenPositionFocusArrow.PlayForward();
        }
    }

    public void HideTutoFocusObject()
    {
        transTutorialFocusBox.gameObject.SetActive(false);
    }


    /******************* 튜토리얼 리스트 *******************/
    public void SetActiveTutorialFrame(bool isOn)
    {
        // Both tweens are disabled and rewound before the frame is toggled, so a later PlayForward
        // on either one starts from its first position and a half-run slide does not carry over.
        tweenPosTutoIn.enabled = false;
        tweenPosTutoIn.ResetToBeginning();
        tweenPosTutoOut.enabled = false;
        tweenPosTutoOut.ResetToBeginning();
        objGameTutorialFrame.SetActive(isOn);
    }

    public bool IsActivedTutorialFrame()
    {
        return objGameTutorialFrame.activeSelf;
    }

    public void HideTutorialHand()
    {
        // Stops both loops. Each stop also hides the hand's parent, and stopping the tap also
        // hides the focus hand frame.
        StopTutorialHandMove();
        StopTutorialHandClick();
    }

    /******************* 튜토리얼 손 리스트 *******************/
    // One hand, the object of tweenPosTutorialHand, does both the swipe and the tap; Init hides
    // its parent, and showing the hand shows that parent.
    public void PlayTutorialHandMove(Vector2 from, Vector2 to, float time)
    {
        // Both named loops are stopped before the settings change. The loop is started by name
        // below, which is what lets StopCoroutine with the same string end it.
        StopCoroutine("PlayTutorialHandClickLoop");
        StopCoroutine("PlayTutorialHandMoveLoop");
        tweenPosTutorialHand.from = from;
        tweenPosTutorialHand.to = to;
        tweenPosTutorialHand.duration = time;
        // Showing the parent reveals the hand, which the Stop methods hide.
        tweenPosTutorialHand.transform.parent.gameObject.SetActive(true);
        StartCoroutine("PlayTutorialHandMoveLoop");
    }

    IEnumerator PlayTutorialHandMoveLoop()
    {
        // The swipe starts over from its start each time it ends, until the hand is stopped.
        WaitForSeconds delay = new WaitForSeconds(tweenPosTutorialHand.duration);
        // The wait is built once from duration when the loop starts. PlayTutorialHandMove stops
        // and restarts the loop, which is how a new duration takes effect.
        while(true)
        {
            tweenPosTutorialHand.ResetToBeginning();
            tweenPosTutorialHand.PlayForward();
            yield return delay;
        }
    }

    public void StopTutorialHandMove()
    {
        StopCoroutine("PlayTutorialHandMoveLoop");
        // Disabling the tween freezes the hand mid-swipe before its parent is hidden.
        tweenPosTutorialHand.enabled = false;
        tweenPosTutorialHand.transform.parent.gameObject.SetActive(false);
    }

    public void PlayTutorialHandClick(Vector2 pos)
    {
        // The swipe is stopped first because it moves the same object. That also hides the parent,
        // which the next lines show again before the tap loop starts.
        StopTutorialHandMove();
        StopCoroutine("PlayTutorialHandClickLoop");
        tweenPosTutorialHand.transform.parent.gameObject.SetActive(true);
        SetPositionTutorialHandClick(pos);
        StartCoroutine("PlayTutorialHandClickLoop");
    }

    IEnumerator PlayTutorialHandClickLoop()
    {
        // The tap is the hand's sprite turning small and big again in turn.
        Image hand = tweenPosTutorialHand.GetComponent<Image>();
        // Each sprite holds for 0.3 seconds, so one small-and-big cycle takes 0.6 seconds,
        // repeating until the loop is stopped by name.
        WaitForSeconds delay = new WaitForSeconds(0.3f);
        while(true)
        {
            hand.sprite = ResourceManager.getInstance.handClickSmallSprite;
            hand.SetNativeSize();
            yield return delay;
            hand.sprite = ResourceManager.getInstance.handClickBigSprite;
            hand.SetNativeSize();
            yield return delay;
        }
    }

    public void SetPositionTutorialHandClick(Vector2 pos)
    {
        tweenPosTutorialHand.transform.localPosition = pos;
    }

    public void StopTutorialHandClick()
    {
        // Only the tap loop is stopped here and the swipe tween is left as it is, but hiding the
        // parent hides the hand either way.
        StopCoroutine("PlayTutorialHandClickLoop");
        tweenPosTutorialHand.transform.parent.gameObject.SetActive(false);
        objTutoFocusHandFrame.SetActive(false);
    }

    public void ShowTutoFocusHandFrame()
    {
        objTutoFocusHandFrame.SetActive(true);
    }

    public void ShowTutoMissionInfoHand(int stageNum)
    {
        // The mission popup of the stage's first step opens in tutorial mode and stays until
        // HideMissionInfoPopup; the hand and its caption point at it. The popup reads the stage
        // from PlayerInfoManager, so stageNum is not needed here.
        ShowMissionPlayInfo(0, true);
        objTutoMissionInfoFocusHand.SetActive(true);
        textTutoMissionInfo.text = TextMaster.getInstance.GetText(TextMaster.TextCode.Tutorial1, PlayerInfoManager.getInstance.LangType);
    }

    public void HideTutoMissionInfoHand()
    {
        // Also closes the focus hand frame that ShowTutoFocusHandFrame opens.
        objTutoMissionInfoFocusHand.SetActive(false);
        objTutoFocusHandFrame.SetActive(false);
    }

    public void HideTutorialDesc()
    {
        // Only empties the text; whether its object is active is not changed.
        textTutorialDesc.text = string.Empty;
    }

    public void HideTutoObject()
    {
        StartCoroutine(PlayHideTutoObject());
    }

    IEnumerator PlayHideTutoObject()
    {
        // The in-tween is disabled so it cannot keep driving the frame while the out-tween plays.
        tweenPosTutoIn.enabled = false;
        tweenPosTutoOut.ResetToBeginning();
        tweenPosTutoOut.PlayForward();
        textTutorialDesc.gameObject.SetActive(false);

        // After the wait, SetActiveTutorialFrame rewinds both tweens and deactivates the frame,
        // and the partial backdrop goes off. If ShowTutoObject runs within this half second, this
        // coroutine still closes the frame afterwards.
        yield return new WaitForSeconds(0.5f);

        SetActiveTutorialFrame(false);
        SetActiveBlackFrame(false);
    }

    public void MoveFrontDepthForceButton()
    {
        // The force button is reparented under the tutorial image's parent and placed at (287.5,
        // -567.5) in that space, with its hand effect on. MoveDefaultDepthForceButton puts it back
        // under the bottom frame at (287.5, -357.5). SetParent keeps the world position by
        // default, so the localPosition write that follows is what places the button.
        buttonForce.transform.SetParent(imageTutorialText.transform.parent);
        buttonForce.GetComponent<RectTransform>().localPosition = new Vector2(287.5f, -567.5f);
        objForceButtonHandEffect.SetActive(true);
    }

    public void MoveDefaultDepthForceButton()
    {
        buttonForce.transform.SetParent(objBotFrame.transform);
        buttonForce.GetComponent<RectTransform>().localPosition = new Vector2(287.5f, -357.5f);
        objForceButtonHandEffect.SetActive(false);
    }

    /******************* 게임 Pause UI 표시 리스트 *******************/
    public void ShowGamePauseUI()
    {
        // The full backdrop goes on, which also turns the partial one off, and the popup slides in
        // from its start.
        SetActiveAllBlackFrame(true);
        objGamePauseFrame.SetActive(true);
        tweenPositionPopupPause.ResetToBeginning();
        tweenPositionPopupPause.PlayForward();
    }

    public void HideGamePauseUI()
    {
        // Turns both backdrop layers off, not only the full one.
        SetActiveAllBlackFrame(false);
        objGamePauseFrame.SetActive(false);
    }

    public bool IsActivedPausePopup()
    {
        return objGamePauseFrame.activeSelf;
    }

    /******************* 팁 팝업 리스트 *******************/
    public void SetActiveTipPopup(bool isOn)
    {
        // The popup opens on the first tip page.
        if(isOn)
        {
            imageTipFrame.sprite = ResourceManager.getInstance.tipSprites[0];
            imageTipFrame.SetNativeSize();
        }
        objTipPopUp.SetActive(isOn);
    }

    public void ChangeTipFrame()
    {
        // The page after the one shown; the last page is followed by the first.
        var tips = ResourceManager.getInstance.tipSprites;
        // IndexOf finds the sprite being shown: with 4 pages and page index 3 showing, next is 4,
        // and 4 % 4 gives index 0. A sprite not in the array gives -1 + 1 = 0, the first page.
        int next = System.Array.IndexOf(tips, imageTipFrame.sprite) + 1;
        imageTipFrame.sprite = tips[next % tips.Length];
        imageTipFrame.SetNativeSize();
    }

    public bool IsActivedTipPopup()
    {
        return objTipPopUp.activeSelf;
    }

    /******************* 스테이지 정보 표시 리스트 *******************/
    public void SetStageInfoUI(int level)
    {
        playLevelValue.text = string.Format("{0}", level);
    }

    public void SetMissionNum(int stageNum)
    {
        textMission.text = string.Format("{0}", stageNum);
    }

    /******************* 연쇄 콤보 표시 리스트 *******************/
    public void ShowChainUI(int count, Vector2 pos)
    {
        // The number starts one world unit above the given point, converted to canvas units, and
        // its tween raises it 50 canvas units.
        chainValue.gameObject.SetActive(true);
        chainValue.text = string.Format("{0}", count);
        pos = pos + Vector2.up *1f;
        var uiPos = ChangeUIVector(pos);
        tweenPositionChainValue.from = uiPos;
        tweenPositionChainValue.to = uiPos + Vector2.up * 50f;
        tweenPositionChainValue.ResetToBeginning();
        tweenPositionChainValue.PlayForward();
    }

    public void HideChainUI()
    {
        chainValue.gameObject.SetActive(false);
    }

    public void SetActiveBlackFrame(bool isOn)
    {
        objBlackFrame.SetActive(isOn);
    }

    public void SetActiveAllBlackFrame(bool isOn)
    {
        // The partial layer always goes off, so after this call at most the full layer is on.
        SetActiveBlackFrame(false);
        objAllBlackFrame.SetActive(isOn);
    }


    /******************* 턴 수 표시 리스트 *******************/
    public void DrawLeftTurn(int value)
    {
        leftTurn.text = value.ToString();
    }

    public void ShowScoreUpUI(Vector2 pos, int score)
    {
        // The effect is taken from the pool, and if the pool yields no usable object the call does
        // nothing. Each effect taken is recorded in scoreUpEffectList so ClearAllScoreUI can hide
        // it.
        var scoreUpEffect = scoreUpEffectPool.Pop();
        if(!scoreUpEffect)
            return;
            
        scoreUpEffectList.Push(scoreUpEffect);

        var uiText = scoreUpEffect.GetComponent<Text>();
        uiText.text = string.Format("+{0}", score);
        // Placed 0.1 world units above the point, then converted to canvas space by
        // ChangeUIVector.
        pos = pos + Vector2.up * 0.1f;
        uiText.rectTransform.localPosition = ChangeUIVector(pos);
        StartCoroutine(DrawScoreUpPlay(uiText));
    }

    public Vector2 ChangeUIVector(Vector2 pos)
    {
        // The world point becomes a Camera.main viewport point (0 to 1 on each axis), which is
        // then centred and scaled by the canvas reference resolution, with xMargin added to y.
        // With a 720 by 1280 reference, viewport (0.75, 0.5) gives (180, 0 + xMargin).
        var viewportPos = (Vector2)Camera.main.WorldToViewportPoint(pos);
        return new Vector2(canvasScaler.referenceResolution.x * (viewportPos.x - 0.5f), canvasScaler.referenceResolution.y * (viewportPos.y -0.5f) + xMargin);
    }

    public void ClearAllScoreUI()
    {
        // Deactivates each tracked score-up object and empties the list.
        while(scoreUpEffectList.Count > 0)
        {
            scoreUpEffectList.Pop().SetActive(false);
        }
    }
    public void ClearAllReleaseEffect()
    {
        // Does the same for the objects recorded in releaseEffectList.
        while(releaseEffectList.Count > 0)
        {
            releaseEffectList.Pop().SetActive(false);
        }
    }

    /******************* 게임 클리어 텍스트 에니메이션 관련 리스트 *******************/
    public void SetActiveClearText(bool isOn)
    {
        objGameClearText.SetActive(isOn);
    }

    public void SetClearTextAnim(bool isOn)
    {
        if(isOn)
        {
            // Rewound before activation and then played, so the text slides in from its start each
            // time.
            tweenPosClearTextIn.ResetToBeginning();
            SetActiveClearText(true);
            tweenPosClearTextIn.PlayForward();
        }
        else
        {
            // The out-tween plays while the object is still active; SetActiveClearText(false)
            // hides it.
            tweenPosClearTextOut.ResetToBeginning();
            tweenPosClearTextOut.PlayForward();
        }       
    }

    public void SetActiveFeverTimeText(bool isOn)
    {
        objFeverEffect.SetActive(isOn);
    }

    public void SetActiveFeverHand(bool isOn)
    {
        imageFeverHand.gameObject.SetActive(isOn);
    }

    public void SetMissionStepUI(int step = 0, int totalStep = 2)
    {
        // With the defaults (step 0, totalStep 2), locks show for index 2 and up, the mark sits on
        // index 0, and no clear icon shows. With step 1, the mark moves to index 1 and the clear
        // icon shows on index 0.
        for(int i=0;i<objMissionStepLock.Length;++i)
        {
            objMissionStepLock[i].SetActive(i > totalStep-1);
        }
        
        for(int i=0;i<objMissionStepMark.Length;++i)
        {
            objMissionStepMark[i].SetActive(i == step);
        }

        for(int i=0; i < objMissionStepClearIcon.Length;++i)
        {
            objMissionStepClearIcon[i].SetActive(i < step);
        }
    }
    
    public void SetFeverTimeTextAnim()
    {
        tweenPosFeverTextIn.ResetToBeginning();
        SetActiveFeverTimeText(true);
        tweenPosFeverTextIn.PlayForward();
    }

    public void SetActiveTimeUpText(bool isOn)
    {
        objTimeUpText.SetActive(isOn);
    }

    public void SetActiveMissionStepFrame(bool isOn)
    {
        objMissionStepFrame.SetActive(isOn);
    }

    public void SetActiveMissionFailText(bool isOn)
    {
        objMissionFailText.SetActive(isOn);
    }

    public void SetActiveLevelUpText(bool isOn)
    {
        objLevelUpText.SetActive(isOn);
    }

    public void SetActiveRankGameWinText(bool isOn)
    {
        objRankGameWinText.SetActive(isOn);
    }

    public void SetRankGameWinTextAnim(bool isOn)
    {
        if(isOn)
        {
            // The win banner's sprite is set and resized on every showing, and then the banner
            // slides in from its start.
            imageRankGameWinText.sprite = ResourceManager.getInstance.rankComplete;
            imageRankGameWinText.SetNativeSize();
            SetActiveRankGameWinText(true);
            tweenPosRankGameWinTextIn.ResetToBeginning();
            tweenPosRankGameWinTextIn.PlayForward();
        }
        else
        {
            // The out-tween plays with the banner still active; SetActiveRankGameWinText(false)
            // hides it.
            tweenPosRankGameWinTextOut.ResetToBeginning();
            tweenPosRankGameWinTextOut.PlayForward();
        }       
    }

    public void SetTimeUpTextAnim()
    {
        // Shows the time-up text using the rank win banner's in-tween, rewound first.
        tweenPosRankGameWinTextIn.ResetToBeginning();
        SetActiveTimeUpText(true);
        tweenPosRankGameWinTextIn.PlayForward();
    }

    public void SetMissionFailTextAnim()
    {
        tweenPosMissionFailTextIn.ResetToBeginning();
        SetActiveMissionFailText(true);
        tweenPosMissionFailTextIn.PlayForward();
    }
    public void SetLevelUpTextAnim()
    {
        tweenPosLevelUpTextIn.ResetToBeginning();
        SetActiveLevelUpText(true);
        tweenPosLevelUpTextIn.PlayForward();
    }

    public void SetActiveMainUI(bool isOn)
    {
        objGoalUIFrame.SetActive(isOn);
    }

    public void SetActiveTopFrameBack(bool isOn)
    {
        objTopFrameBack.SetActive(isOn);
    }

    public void ResetGameUIAnim()
    {
        // The top and bottom frames slide in again from their start; the time-warning character's
        // tweens are stopped and rewound, as the character is hidden.
        tweenPositionTopFrame.ResetToBeginning();
        tweenPositionTopFrame.PlayForward();
        tweenPositionBotFrame.ResetToBeginning();
        tweenPositionBotFrame.PlayForward();
        tweenPosTimeWarnCharIn.enabled = false;
        tweenPosTimeWarnCharIn.ResetToBeginning();
        tweenPosTimeWarnCharOut.enabled = false;
        tweenPosTimeWarnCharOut.ResetToBeginning();
    }

    public void SetActiveRetryButton(bool isOn)
    {
        buttonRetry.gameObject.SetActive(isOn);
    }

    public void SetActiveForceButton(bool isOn)
    {
        if(isOn)
        {
            // Showing the button resets its effect: the effect and hand effect go off, the jump
            // count slot goes on, and SetJumpButtonUI(false) is called. Hiding the button leaves
            // the effect state unchanged.
            SetActiveForceButtonEffect(false);
        }
        buttonForce.gameObject.SetActive(isOn);
    }

    public void SetActiveForceButtonEffect(bool isOn)
    {
        // The effect and the jump count slot are opposites: while the effect shows, the count slot
        // is hidden.
        objForceButtonEffect.SetActive(isOn);
        objForceButtonHandEffect.SetActive(isOn);
        objJumpCountSlot.SetActive(!isOn);
        SetJumpButtonUI(isOn);
    }

    public bool IsActivedForceButtonEffect()
    {
        return objForceButtonEffect.activeSelf;
    }

    /******************* 아이템 버튼 리스트 *******************/
    public void SetItemButton(int index, bool isOn)
    {
        objItemUseButton[index].SetActive(isOn);
    }

    public void SetItemButtonEffect(int index, bool isOn)
    {
        // The active-item mark shows while that item waits for its target.
        objItemUnLockImage[index].SetActive(isOn);
    }

    public void SetItemCountText(ItemType type, int count)
    {
        // ItemType.End is the sixth item, whose count sits on the jump (force) button.
        var countText = type == ItemType.End ? textJumpCount : textItemCount[(int)type];
        countText.text = count.ToString();
    }

    public void ShowItemInfoFrame(ItemType type)
    {
        // The item type's integer value indexes three matching ResourceManager arrays (frame, name
        // and description sprites), and each image is resized to its sprite.
        int index = (int)type;
        objItemInfoFrame.SetActive(true);
        imageItemInfoFrame.sprite = ResourceManager.getInstance.itemInfoFrames[index];
        imageItemInfoFrame.SetNativeSize();
        imageItemInfoTitle.sprite = ResourceManager.getInstance.itemNames[index];
        imageItemInfoTitle.SetNativeSize();
        imageItemText.sprite = ResourceManager.getInstance.itemTexts[index];
        imageItemText.SetNativeSize();
        // The description line is the SelectItem text for every item type.
        textItemInfoDesc.text = TextMaster.getInstance.GetText(TextMaster.TextCode.SelectItem, PlayerInfoManager.getInstance.LangType);
    }

    public void HideItemInfoFrame()
    {
        objItemInfoFrame.SetActive(false);
    }

    public void ChangeAllClearGoalCount(int index = 0, bool isClear = false)
    {
        // Indices at or past BallType.End are ignored. The clear icon and the star mark are set to
        // opposite states, so exactly one of the two shows for that ball.
        if(index>= (int)BallType.End)
            return;

        objBallsClearIcon[index].SetActive(isClear);
        objStarAllClearMarks[index].SetActive(!isClear);        
    }
    public void ChangeComboGoalClear()
    {
        // Only turns the combo clear icon on; nothing here turns it off.
        obComboClearIcon.SetActive(true);
    }
}
