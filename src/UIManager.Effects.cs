/*
 * Shows the game screen's animated UI feedback: pooled star effects that fly from a ball or coin
 * to a goal-counter slot, the pulse and sound when an effect lands, and the shuffle gauge with its
 * move-minus mark. Every launch converts a world position to canvas coordinates and takes an
 * object from starPool. It then hands the pool, start and destination to that object's
 * ReleaseEffect component, and the coin and ball launches also record the object in
 * releaseEffectList. The OnFinishedReleaseEffect overloads pulse a slot only when it is active and
 * its count text is non-empty, the same checks the launch side uses to pick a destination.
 * ShowMoveMinusEffect enlarges and plays the mark's tween, while OnFinishedMoveMinusEffect and
 * DrawShuffleGauge below full both hide it at a 0.4 scale and rewind the tween.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

/// <summary>
/// UIを管理しているマネージャー
/// </summary>
public partial class UIManager : MonoBehaviour
{
    #region"GetCoinEffect"
    /// <summary>
    /// コインゲットのエフェクトを出す処理を行います
    /// </summary>
    /// <param name="pos">エフェクトを出す座標</param>
    public void ShowGetCoinEffect( Vector2 pos )
    {
        // Takes a star object from the shared pool. If the pool yields nothing (Unity's bool test
        // treats null or destroyed objects as false), the method returns and no effect is shown or
        // recorded.
        GameObject starObj = starPool.Pop();

        if( !starObj )
        {
            return;
        }

        // WorldToViewportPoint maps the visible screen to 0..1 on each axis. Assigning to a
        // Vector2 drops the depth component.
        Vector2 startPos = Camera.main.WorldToViewportPoint( pos );
        // Recentres the viewport point on the canvas origin and scales it by the CanvasScaler
        // reference resolution, then adds 100 to y. For example, with a reference resolution of
        // 1000 by 2000 and a viewport point of (0.75, 0.5), the result is (250, 0 + 100) = (250,
        // 100).
        Vector2 scrStartPos = new Vector2( ( ( canvasScaler.referenceResolution.x * ( startPos.x - 0.5f ) ) ),
                                           ( ( canvasScaler.referenceResolution.y * ( startPos.y - 0.5f ) ) + 100f ) );

        ReleaseEffect releaseEffect = starObj.GetComponent<ReleaseEffect>();
        // The coin star keeps its start x and moves straight down to the fixed canvas y of -662.5.
        // The pool is passed along with both positions.
        releaseEffect.ShowGetCoinEffect( starPool, scrStartPos, new Vector2( scrStartPos.x, -662.5f ) );

        // Records the launched object in releaseEffectList, just as ShowReleaseEffect does after
        // each of its launches.
        releaseEffectList.Push( releaseEffect.gameObject );
    }
    #endregion"GetCoinEffect"

    #region"ReleaseEffect"
    /// <summary>
    /// 放出エフェクトを出す処理を行います
    /// </summary>
    /// <param name="ball">放出するボール</param>
    /// <param name="targetBall">放出先ボール</param>
    /// <param name="isGoToLeft">左に進むかどうか</param>
    /// <param name="isDiffuseEffect">拡散エフェクトかどうか</param>
    /// <param name="bombType">ボムの種類</param>
    /// <param name="spritePick">ピックアイテムのスプライト</param>
    /// <param name="isTutoEffect">チュートリアルエフェクトフラグ</param>
    public void ShowReleaseEffect( Ball        ball,
                                   Ball        targetBall = null,
                                   bool        isGoToLeft = true,
                                   bool        isDiffuseEffect = false,
                                   DataMaster.BombType bombType = DataMaster.BombType.End,
                                   Sprite      spritePick = null,
                                   bool        isTutoEffect = false )
    {
        // This first switch is only a gate. It decides whether any effect is shown before a star
        // is taken from the pool, so rejected cases never consume a pooled object.
        DataMaster.BallType type = ball.BallType;
        switch( type )
        {
            case DataMaster.BallType.Yellow:
            case DataMaster.BallType.Green:
            case DataMaster.BallType.Blue:
            case DataMaster.BallType.Puple:
            case DataMaster.BallType.White:
                // Coloured balls are gated only when there is no target ball and hp remains. In
                // that case the cover kind (frog, then web, otherwise jelly) must have its slot
                // active with a non-empty count. A target ball or zero hp always passes.
                if( !targetBall && ball.Hp > 0 )
                {
                    if( ball.isCoverFrog )
                    {
                        if( targetFrogCount.text == string.Empty ||
                            !objTargetFrogSlot.activeSelf )
                        {
                            return;
                        }
                    }
                    else if( ball.isCoverWeb )
                    {
                        if( targetWebCount.text == string.Empty ||
                            !objTargetWebSlot.activeSelf )
                        {
                            return;
                        }
                    }
                    else
                    {
                        if( targetJellyCount.text == string.Empty ||
                            !objTargetJellySlot.activeSelf )
                        {
                            return;
                        }
                    }
                }
                break;
            // UFO, Drop, Bomb and Boss balls always pass the gate, and their destinations are
            // settled in the second switch.
            case DataMaster.BallType.UFO:
                break;
            case DataMaster.BallType.Drop:
                break;
            case DataMaster.BallType.Bomb:
                break;
            // Over balls need their own counter slot to be shown with a non-empty count.
            case DataMaster.BallType.Over:
                if( targetOverCount.text == string.Empty ||
                    !objTargetOverSlot.activeSelf )
                {
                    return;
                }
                break;
            case DataMaster.BallType.Rock:
                // A rock with a target ball always passes. Without one, bat and ghost boxes pass
                // through the empty branches, while ice balls and plain rocks need their own slot
                // shown with a count.
                if( !targetBall )
                {
                    if( ball.isBatBox )
                    {

                    }
                    else if( ball.isGhostBox )
                    {

                    }
                    else if( ball.isIceBall )
                    {
                        if( targetIceCount.text == string.Empty ||
                            !objTargetIceSlot.activeSelf )
                        {
                            return;
                        }
                    }
                    else
                    {
                        if( targetRockCount.text == string.Empty ||
                            !objTargetRockSlot.activeSelf )
                        {
                            return;
                        }
                    }
                }
                break;
            case DataMaster.BallType.Boss:
                break;
            case DataMaster.BallType.Link:
                // Link balls pass only when they are reaper balls and the reaper slot is active
                // with a count. Every other link ball returns here.
                if( ball.isReaperBall )
                {
                    if( targetReaperCount.text == string.Empty ||
                        !objTargetReaperSlot.activeSelf )
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
                break;
            default:
                // Any ball type not listed gets no effect.
                return;
        }

        // Reached only after the gate, so the pool is drawn on only when an effect will be
        // launched.
        GameObject starObj = starPool.Pop();

        if( !starObj )
        {
            return;
        }

        // Converts the ball's position with the same viewport-to-canvas mapping as the coin
        // effect, including the +100 y offset.
        Vector2 startPos = Camera.main.WorldToViewportPoint( ball.transform.position );
        Vector2 scrStartPos = new Vector2( ( ( canvasScaler.referenceResolution.x * ( startPos.x - 0.5f ) ) ),
                                           ( ( canvasScaler.referenceResolution.y * ( startPos.y - 0.5f ) ) + 100f ) );

        // These stay at zero unless there is a target ball. Only the branches that test targetBall
        // pass scrEndPos on.
        Vector2 endPos = Vector2.zero;
        Vector2 scrEndPos = Vector2.zero;
        if( targetBall )
        {
            endPos = Camera.main.WorldToViewportPoint( targetBall.transform.position );
            // Mapping the target ball the same way as the start keeps both ends of the flight in
            // one coordinate space.
            scrEndPos = new Vector2( ( ( canvasScaler.referenceResolution.x * ( endPos.x - 0.5f ) ) ),
                                     ( ( canvasScaler.referenceResolution.y * ( endPos.y - 0.5f ) ) + 100f ) );
        }

        ReleaseEffect releaseEffect = starObj.GetComponent<ReleaseEffect>();

        // If the pooled object has no ReleaseEffect, it is neither launched nor pushed to
        // releaseEffectList.
        if( releaseEffect )
        {
            // The second switch chooses the destination. For most cases this is the matching goal
            // slot when that slot is active with a non-empty count, and otherwise a point straight
            // up at canvas y 900 with the start x kept.
            switch( type )
            {
                case DataMaster.BallType.Yellow:
                case DataMaster.BallType.Green:
                case DataMaster.BallType.Blue:
                case DataMaster.BallType.Puple:
                case DataMaster.BallType.White:
                    // A target ball takes priority. The star flies to that ball's canvas position
                    // and carries the diffuse flag and the target for use when it ends.
                    if( targetBall )
                    {
                        releaseEffect.ShowReleaseEffect( starPool, ball, scrStartPos, scrEndPos, isGoToLeft, isDiffuseEffect, targetBall );
                    }
                    else if( ball.Hp > 0 )
                    {
                        if( ball.isCoverFrog )
                        {
                            if( targetFrogCount.text != string.Empty &&
                                objTargetFrogSlot.activeSelf )
                            {
                                // The slot destination is the world-space offset from the pool's
                                // RectTransform to the slot's RectTransform, multiplied by
                                // sizeFix. The destination is therefore expressed relative to the
                                // pool rather than as an absolute position. Every slot-bound
                                // branch below uses this same formula.
                                Vector2 slotPos = ( objTargetFrogSlot.GetComponent<RectTransform>().position - starPool.GetComponent<RectTransform>().position ) * sizeFix;
                                releaseEffect.ShowReleaseEffect( starPool, ball, scrStartPos, slotPos, isGoToLeft );
                            }
                            else
                            {
                                // Falling back to a point straight above means the star still
                                // animates even when the frog counter is hidden or empty.
                                releaseEffect.ShowReleaseEffect( starPool, ball, scrStartPos, new Vector2( scrStartPos.x, 900f ), isGoToLeft );
                            }
                        }
                        else if( ball.isCoverWeb )
                        {
                            if( targetWebCount.text != string.Empty &&
                                objTargetWebSlot.activeSelf )
                            {
                                Vector2 slotPos = ( objTargetWebSlot.GetComponent<RectTransform>().position - starPool.GetComponent<RectTransform>().position ) * sizeFix;
                                releaseEffect.ShowReleaseEffect( starPool, ball, scrStartPos, slotPos, isGoToLeft );
                            }
                            else
                            {
                                releaseEffect.ShowReleaseEffect( starPool, ball, scrStartPos, new Vector2( scrStartPos.x, 900f ), isGoToLeft );
                            }
                        }
                        else if( targetJellyCount.text != string.Empty &&
                                 objTargetJellySlot.activeSelf )
                        {
                            // Coloured balls with hp that are neither frog nor web go to the jelly
                            // slot.
                            Vector2 slotPos = ( objTargetJellySlot.GetComponent<RectTransform>().position - starPool.GetComponent<RectTransform>().position ) * sizeFix;
                            releaseEffect.ShowReleaseEffect( starPool, ball, scrStartPos, slotPos, isGoToLeft );
                        }
                        else
                        {
                            releaseEffect.ShowReleaseEffect( starPool, ball, scrStartPos, new Vector2( scrStartPos.x, 900f ), isGoToLeft );
                        }
                    }
                    else if( isTutoEffect )
                    {
                        // With hp at zero and the tutorial flag set, the star aims at the last
                        // entry of objTargetBallSlots. OnFinishedReleaseEffect treats that same
                        // entry as the all-clear slot.
                        if( targetAllClearCount.text != string.Empty &&
                            objTargetBallSlots[objTargetBallSlots.Length - 1].activeSelf )
                        {
                            Vector2 slotPos = ( objTargetBallSlots[objTargetBallSlots.Length - 1].GetComponent<RectTransform>().position - starPool.GetComponent<RectTransform>().position ) * sizeFix;
                            releaseEffect.ShowReleaseEffect( starPool, ball, scrStartPos, slotPos, isGoToLeft );
                        }
                        else
                        {
                            releaseEffect.ShowReleaseEffect( starPool, ball, scrStartPos, new Vector2( scrStartPos.x, 900f ), isGoToLeft );
                        }
                    }
                    else
                    {
                        // With hp at zero outside the tutorial, the colour enum's integer value
                        // indexes targetBallsCount and objTargetBallSlots directly. Both arrays
                        // must therefore follow the enum's order; for example, the second colour
                        // uses index 1.
                        if( targetBallsCount[Convert.ToInt32( type )].text != string.Empty &&
                            objTargetBallSlots[Convert.ToInt32( type )].activeSelf )
                        {
                            Vector2 slotPos = ( objTargetBallSlots[Convert.ToInt32( type )].GetComponent<RectTransform>().position - starPool.GetComponent<RectTransform>().position ) * sizeFix;
                            releaseEffect.ShowReleaseEffect( starPool, ball, scrStartPos, slotPos, isGoToLeft );
                        }
                        else
                        {
                            releaseEffect.ShowReleaseEffect( starPool, ball, scrStartPos, new Vector2( scrStartPos.x, 900f ), isGoToLeft );
                        }
                    }
                    break;
                case DataMaster.BallType.UFO:
                    // The UFO checks run in a fixed order: lockCount first, then timeCount, then
                    // the UFO slot. A ball with both a lock and a timer therefore goes to the jail
                    // slot. OnFinishedReleaseEffect tests isLockBall before isTimeBomb in the same
                    // way.
                    if( ball.lockCount > 0 )
                    {
                        if( targetJailCount.text != string.Empty &&
                            objTargetJailSlot.activeSelf )
                        {
                            Vector2 slotPos = ( objTargetJailSlot.GetComponent<RectTransform>().position - starPool.GetComponent<RectTransform>().position ) * sizeFix;
                            releaseEffect.ShowReleaseEffect( starPool, ball, scrStartPos, slotPos, isGoToLeft );
                        }
                        else
                        {
                            releaseEffect.ShowReleaseEffect( starPool, ball, scrStartPos, new Vector2( scrStartPos.x, 900f ), isGoToLeft );
                        }
                    }
                    else if( ball.timeCount > 0 )
                    {
                        if( targetTimeBombCount.text != string.Empty &&
                            objTargetTimeBombSlot.activeSelf )
                        {
                            Vector2 slotPos = ( objTargetTimeBombSlot.GetComponent<RectTransform>().position - starPool.GetComponent<RectTransform>().position ) * sizeFix;
                            releaseEffect.ShowReleaseEffect( starPool, ball, scrStartPos, slotPos, isGoToLeft );
                        }
                        else
                        {
                            releaseEffect.ShowReleaseEffect( starPool, ball, scrStartPos, new Vector2( scrStartPos.x, 900f ), isGoToLeft );
                        }
                    }
                    else if( targetUFOCount.text != string.Empty &&
                             objTargetUFOSlot.activeSelf )
                    {
                        Vector2 slotPos = ( objTargetUFOSlot.GetComponent<RectTransform>().position - starPool.GetComponent<RectTransform>().position ) * sizeFix;
                        releaseEffect.ShowReleaseEffect( starPool, ball, scrStartPos, slotPos, isGoToLeft );
                    }
                    else
                    {
                        releaseEffect.ShowReleaseEffect( starPool, ball, scrStartPos, new Vector2( scrStartPos.x, 900f ), isGoToLeft );
                    }
                    break;
                case DataMaster.BallType.Drop:
                    {
                        // Drop stars always fly to the drop slot, with no active or count check
                        // and no upward fallback. They always pass false for the direction flag
                        // and forward spritePick to the effect.
                        Vector2 slotPos = ( objTargetDropSlot.GetComponent<RectTransform>().position - starPool.GetComponent<RectTransform>().position ) * sizeFix;
                        releaseEffect.ShowReleaseEffect( starPool, ball, scrStartPos, slotPos, false, spritePick: spritePick );
                    }
                    break;
                case DataMaster.BallType.Bomb:
                    // Bomb stars fly to the target ball if there is one. Otherwise they fly
                    // straight down to y -662.5 like coin stars. Either way they pass false for
                    // the direction flag and forward bombType.
                    if( targetBall )
                    {
                        releaseEffect.ShowReleaseEffect( starPool, ball, scrStartPos, scrEndPos, false, bombType: bombType );
                    }
                    else
                    {
                        releaseEffect.ShowReleaseEffect( starPool, ball, scrStartPos, new Vector2( scrStartPos.x, -662.5f ), false, bombType: bombType );
                    }
                    break;
                case DataMaster.BallType.Over:
                    // Over balls repeat the launch-time check, so this slot test normally passes
                    // and the upward fallback is a guard.
                    if( targetOverCount.text != string.Empty &&
                         objTargetOverSlot.activeSelf )
                    {
                        Vector2 slotPos = ( objTargetOverSlot.GetComponent<RectTransform>().position - starPool.GetComponent<RectTransform>().position ) * sizeFix;
                        releaseEffect.ShowReleaseEffect( starPool, ball, scrStartPos, slotPos, isGoToLeft );
                    }
                    else
                    {
                        releaseEffect.ShowReleaseEffect( starPool, ball, scrStartPos, new Vector2( scrStartPos.x, 900f ), isGoToLeft );
                    }
                    break;
                case DataMaster.BallType.Rock:
                    // Rock destinations are tried in order: target ball, bat box, ghost box, ice
                    // ball, then plain rock.
                    if( targetBall )
                    {
                        releaseEffect.ShowReleaseEffect( starPool, ball, scrStartPos, scrEndPos, isGoToLeft, isDiffuseEffect, targetBall );
                    }
                    else if( ball.isBatBox )
                    {
                        if( targetBatCount.text != string.Empty &&
                            objTargetBatSlot.activeSelf )
                        {
                            Vector2 slotPos = ( objTargetBatSlot.GetComponent<RectTransform>().position - starPool.GetComponent<RectTransform>().position ) * sizeFix;
                            releaseEffect.ShowReleaseEffect( starPool, ball, scrStartPos, slotPos, isGoToLeft );
                        }
                        else
                        {
                            // Random.Next(1, 3) returns 1 or 2. The star therefore picks the
                            // upper-left point (-520, 900) or the upper-right point (520, 900)
                            // with roughly equal odds when the bat slot is unavailable.
                            if( rand.Next( 1, 3 ) == 1 )
                            {
                                releaseEffect.ShowReleaseEffect( starPool, ball, scrStartPos, new Vector2( -520f, 900f ), isGoToLeft );
                            }
                            else
                            {
                                releaseEffect.ShowReleaseEffect( starPool, ball, scrStartPos, new Vector2( 520f, 900f ), isGoToLeft );
                            }
                        }
                    }
                    else if( ball.isGhostBox )
                    {
                        if( targetGhostCount.text != string.Empty &&
                            objTargetGhostSlot.activeSelf )
                        {
                            Vector2 slotPos = ( objTargetGhostSlot.GetComponent<RectTransform>().position - starPool.GetComponent<RectTransform>().position ) * sizeFix;
                            releaseEffect.ShowReleaseEffect( starPool, ball, scrStartPos, slotPos, isGoToLeft );
                        }
                        else
                        {
                            // Ghost boxes use the same random left-or-right fallback as bat boxes.
                            if( rand.Next( 1, 3 ) == 1 )
                            {
                                releaseEffect.ShowReleaseEffect( starPool, ball, scrStartPos, new Vector2( -520f, 900f ), isGoToLeft );
                            }
                            else
                            {
                                releaseEffect.ShowReleaseEffect( starPool, ball, scrStartPos, new Vector2( 520f, 900f ), isGoToLeft );
                            }
                        }
                    }
                    else if( ball.isIceBall )
                    {
                        // Ice balls and plain rocks fall back to straight up instead of a random
                        // side.
                        if( targetIceCount.text != string.Empty &&
                            objTargetIceSlot.activeSelf )
                        {
                            Vector2 slotPos = ( objTargetIceSlot.GetComponent<RectTransform>().position - starPool.GetComponent<RectTransform>().position ) * sizeFix;
                            releaseEffect.ShowReleaseEffect( starPool, ball, scrStartPos, slotPos, isGoToLeft );
                        }
                        else
                        {
                            releaseEffect.ShowReleaseEffect( starPool, ball, scrStartPos, new Vector2( scrStartPos.x, 900f ), isGoToLeft );
                        }
                    }
                    else
                    {
                        if( targetRockCount.text != string.Empty &&
                            objTargetRockSlot.activeSelf )
                        {
                            Vector2 slotPos = ( objTargetRockSlot.GetComponent<RectTransform>().position - starPool.GetComponent<RectTransform>().position ) * sizeFix;
                            releaseEffect.ShowReleaseEffect( starPool, ball, scrStartPos, slotPos, isGoToLeft );
                        }
                        else
                        {
                            releaseEffect.ShowReleaseEffect( starPool, ball, scrStartPos, new Vector2( scrStartPos.x, 900f ), isGoToLeft );
                        }
                    }
                    break;
                case DataMaster.BallType.Boss:
                    // Boss stars are launched only toward a target ball, and only for Ice or Water
                    // bosses. Both boss types use the same call.
                    if( targetBall )
                    {
                        if( ball.bossType == DataMaster.BossType.Ice )
                        {
                            releaseEffect.ShowReleaseEffect( starPool, ball, scrStartPos, scrEndPos, isGoToLeft, isDiffuseEffect, targetBall );
                        }
                        else if( ball.bossType == DataMaster.BossType.Water )
                        {
                            releaseEffect.ShowReleaseEffect( starPool, ball, scrStartPos, scrEndPos, isGoToLeft, isDiffuseEffect, targetBall );
                        }
                    }
                    break;
                case DataMaster.BallType.Link:
                    // The gate has already returned for non-reaper link balls, so only reaper
                    // balls get here.
                    if( ball.isReaperBall )
                    {
                        if( targetReaperCount.text != string.Empty &&
                            objTargetReaperSlot.activeSelf )
                        {
                            Vector2 slotPos = ( objTargetReaperSlot.GetComponent<RectTransform>().position - starPool.GetComponent<RectTransform>().position ) * sizeFix;
                            releaseEffect.ShowReleaseEffect( starPool, ball, scrStartPos, slotPos, isGoToLeft );
                        }
                        else
                        {
                            releaseEffect.ShowReleaseEffect( starPool, ball, scrStartPos, new Vector2( scrStartPos.x, 900f ), isGoToLeft );
                        }
                    }
                    break;
            }

            // Every path that found the component records the object, whichever branch above ran.
            releaseEffectList.Push( releaseEffect.gameObject );
        }
    }
    #endregion"ReleaseEffect"

    #region"ShuffleGauge"
    /// <summary>
    /// シャッフルゲージの描画処理を行います
    /// </summary>
    /// <param name="value">割合</param>
    public void DrawShuffleGauge( float value )
    {
        // The gauge value is shifted down by one before it drives the red fill. For example, 1.5
        // gives 0.5 and 2 gives 1. Image.fillAmount clamps to 0..1, so values at or below 1 leave
        // the red fill empty.
        float redFill = value - 1f;

        imageShuffleGaugeRed.fillAmount = 0f;
        imageShuffleGaugeRed.fillAmount = redFill;

        // While the gauge is below full, the main gauge is emptied and the move-minus mark is
        // hidden at its small resting scale of 0.4, reset to the start of its tween.
        if( redFill < 1f )
        {
            imageShuffleGauge.fillAmount = 0f;

            SetVisibleMoveMinusMark( false );
            tweenPosMoveMinusEffect.enabled = false;
            transMoveMinusEffect.localScale = Vector2.one * 0.4f;
            tweenPosMoveMinusEffect.ResetToBeginning();
        }
        else
        {
            // A red fill of 1 or more, meaning a value of at least 2, fills the main gauge
            // completely.
            imageShuffleGauge.fillAmount = 1f;
        }
    }
    #endregion"ShuffleGauge"

    #region"MoveMinusMark"
    /// <summary>
    /// 手数マイナスマークの表示、非表示を切り替えます
    /// </summary>
    /// <param name="isOn">表示かどうか</param>
    public void SetVisibleMoveMinusMark( bool isOn )
    {
        // Only the active state of the mark's GameObject changes. Scale and tween position are
        // left as they are.
        transMoveMinusEffect.gameObject.SetActive( isOn );
    }

    /// <summary>
    /// 手数マイナスマークの演出表示を行います
    /// </summary>
    /// <param name="isMinusTurn">マイナスターン中かどうか</param>
    public void ShowMoveMinusEffect( bool isMinusTurn )
    {
        // The sprite depends on whether a minus turn is in progress. SetNativeSize then resizes
        // the image to the chosen sprite, because the two sprites are swapped on the same Image.
        imageShuffleText.sprite = isMinusTurn ? ResourceManager.getInstance.shuffleMinisTurnSprite : ResourceManager.getInstance.shuffleMinisSprite;
        imageShuffleText.SetNativeSize();
        SetVisibleMoveMinusMark( true );
        // Full scale for the animation. Rewinding before PlayForward restarts the tween from its
        // beginning even if a previous run was still playing.
        transMoveMinusEffect.localScale = Vector2.one;
        tweenPosMoveMinusEffect.ResetToBeginning();
        tweenPosMoveMinusEffect.PlayForward();
    }

    /// <summary>
    /// 手数マイナスマークの演出表示が完了した時に呼ばれる処理です
    /// </summary>
    public void OnFinishedMoveMinusEffect()
    {
        // Restores the hidden, 0.4-scale, rewound state, which matches what DrawShuffleGauge sets
        // below full. The next ShowMoveMinusEffect therefore starts from a known state.
        SetVisibleMoveMinusMark( false );
        transMoveMinusEffect.localScale = Vector2.one * 0.4f;
        tweenPosMoveMinusEffect.ResetToBeginning();
    }
    #endregion"MoveMinusMark"

    /// <summary>
    /// 放出エフェクトが終了した時に呼ばれる処理を行います
    /// </summary>
    /// <param name="ballType">消えたボールのタイプ</param>
    /// <param name="ballHp">体力</param>
    /// <param name="isCoverFrog">カエル状態かどうか</param>
    /// <param name="isCoverWeb">蜘蛛の巣状態かどうか</param>
    /// <param name="isBatBox">バットボックス状態かどうか</param>
    /// <param name="isGhostBall">おばけボックス状態かどうか</param>
    /// <param name="isIceBall">氷状態かどうか</param>
    /// <param name="isSnowBall">雪だるま状態かどうか</param>
    /// <param name="isLockBall">ロック状態かどうか</param>
    /// <param name="isTimeBomb">時限爆弾状態かどうか</param>
    /// <param name="isDiffuseEffect">拡散フラグ</param>
    /// <param name="targetBall">目標のボール</param>
    public void OnFinishedReleaseEffect( DataMaster.BallType ballType,
                                         int         ballHp = 0,
                                         bool        isCoverFrog = false,
                                         bool        isCoverWeb = false,
                                         bool        isBatBox = false,
                                         bool        isGhostBall = false,
                                         bool        isIceBall = false,
                                         bool        isSnowBall = false,
                                         bool        isLockBall = false,
                                         bool        isTimeBomb = false,
                                         bool        isDiffuseEffect = false,
                                         Ball        targetBall = null )
    {
        // Each case pulses the slot that the star flew toward by rewinding and replaying its scale
        // tween, and plays the score-up sound. A hidden slot or empty count is silently skipped.
        switch( ballType )
        {
            case DataMaster.BallType.Yellow:
            case DataMaster.BallType.Green:
            case DataMaster.BallType.Blue:
            case DataMaster.BallType.Puple:
            case DataMaster.BallType.White:
                // Only coloured balls with hp left are handled in the switch. The zero-hp colour
                // and all-clear pulses come after it.
                if( ballHp > 0 )
                {
                    if( isCoverFrog )
                    {
                        // A diffuse frog effect never pulses a slot. It plays the pokki sound only
                        // if the target ball exists, is not dead and still has hp.
                        if( isDiffuseEffect )
                        {
                            if( targetBall &&
                                !targetBall.IsDead &&
                                targetBall.Hp > 0 )
                            {
                                AudioManager.getInstance.PlayPokkiBarSE();
                            }
                        }
                        else
                        {
                            if( targetFrogCount.text != string.Empty &&
                                objTargetFrogSlot.activeSelf )
                            {
                                tweenScaleTargetFrog.ResetToBeginning();
                                tweenScaleTargetFrog.PlayForward();
                                AudioManager.getInstance.PlayScoreUpSE();
                            }
                        }
                    }
                    else if( isCoverWeb )
                    {
                        if( targetWebCount.text != string.Empty &&
                            objTargetWebSlot.activeSelf )
                        {
                            tweenScaleTargetWeb.ResetToBeginning();
                            tweenScaleTargetWeb.PlayForward();
                            AudioManager.getInstance.PlayScoreUpSE();
                        }
                    }
                    else
                    {
                        if( targetJellyCount.text != string.Empty &&
                            objTargetJellySlot.activeSelf )
                        {
                            tweenScaleTargetJelly.ResetToBeginning();
                            tweenScaleTargetJelly.PlayForward();
                            AudioManager.getInstance.PlayScoreUpSE();
                        }
                    }
                }
                break;
            case DataMaster.BallType.Over:
                // Over and drop slots use the same two conditions as the other cases, tested in
                // the opposite order.
                if( objTargetOverSlot.activeSelf &&
                    targetOverCount.text != string.Empty )
                {
                    tweenScaleTargetOver.ResetToBeginning();
                    tweenScaleTargetOver.PlayForward();
                    AudioManager.getInstance.PlayScoreUpSE();
                }
                break;
            case DataMaster.BallType.Drop:
                if( objTargetDropSlot.activeSelf &&
                    targetDropCount.text != string.Empty )
                {
                    tweenScaleTargetDrop.ResetToBeginning();
                    tweenScaleTargetDrop.PlayForward();
                    AudioManager.getInstance.PlayScoreUpSE();
                }
                break;
            case DataMaster.BallType.UFO:
                // Lock is checked before time bomb, mirroring the lockCount-then-timeCount order
                // used when the star was launched.
                if( isLockBall )
                {
                    if( objTargetJailSlot.activeSelf &&
                        targetJailCount.text != string.Empty )
                    {
                        tweenScaleTargetJail.ResetToBeginning();
                        tweenScaleTargetJail.PlayForward();
                        AudioManager.getInstance.PlayScoreUpSE();
                    }
                }
                else if( isTimeBomb )
                {
                    if( objTargetTimeBombSlot.activeSelf &&
                        targetTimeBombCount.text != string.Empty )
                    {
                        tweenScaleTargetTimeBomb.ResetToBeginning();
                        tweenScaleTargetTimeBomb.PlayForward();
                        AudioManager.getInstance.PlayScoreUpSE();
                    }
                }
                else
                {
                    if( objTargetUFOSlot.activeSelf &&
                        targetUFOCount.text != string.Empty )
                    {
                        tweenScaleTargetUFO.ResetToBeginning();
                        tweenScaleTargetUFO.PlayForward();
                        AudioManager.getInstance.PlayScoreUpSE();
                    }
                }
                break;
            case DataMaster.BallType.Rock:
                // Snow balls never pulse a slot. With the diffuse flag they play the pokki sound
                // only when the live target is an ice ball.
                if( isSnowBall )
                {
                    if( isDiffuseEffect )
                    {
                        if( targetBall &&
                            !targetBall.IsDead &&
                            targetBall.isIceBall )
                        {
                            AudioManager.getInstance.PlayPokkiBarSE();
                        }
                    }
                }
                else
                {
                    if( isBatBox )
                    {
                        if( targetBatCount.text != string.Empty &&
                            objTargetBatSlot.activeSelf )
                        {
                            tweenScaleTargetBat.ResetToBeginning();
                            tweenScaleTargetBat.PlayForward();
                            AudioManager.getInstance.PlayScoreUpSE();
                        }
                    }
                    else if( isGhostBall )
                    {
                        if( targetGhostCount.text != string.Empty &&
                            objTargetGhostSlot.activeSelf )
                        {
                            tweenScaleTargetGhost.ResetToBeginning();
                            tweenScaleTargetGhost.PlayForward();
                            AudioManager.getInstance.PlayScoreUpSE();
                        }
                    }
                    else if( isIceBall )
                    {
                        // Diffuse ice effects behave like snow balls. Non-diffuse ice effects
                        // pulse the ice counter.
                        if( isDiffuseEffect )
                        {
                            if( targetBall &&
                                !targetBall.IsDead &&
                                targetBall.isIceBall )
                            {
                                AudioManager.getInstance.PlayPokkiBarSE();
                            }
                        }
                        else
                        {
                            if( targetIceCount.text != string.Empty &&
                                objTargetIceSlot.activeSelf )
                            {
                                tweenScaleTargetIce.ResetToBeginning();
                                tweenScaleTargetIce.PlayForward();
                                AudioManager.getInstance.PlayScoreUpSE();
                            }
                        }
                    }
                    else
                    {
                        if( targetRockCount.text != string.Empty &&
                            objTargetRockSlot.activeSelf )
                        {
                            tweenScaleTargetRock.ResetToBeginning();
                            tweenScaleTargetRock.PlayForward();
                            AudioManager.getInstance.PlayScoreUpSE();
                        }
                    }
                }
                break;
            case DataMaster.BallType.Link:
                // Link balls here are not re-checked for the reaper flag. The reaper slot is
                // pulsed whenever it is shown with a count.
                if( targetReaperCount.text != string.Empty &&
                    objTargetReaperSlot.activeSelf )
                {
                    tweenScaleTargetReaper.ResetToBeginning();
                    tweenScaleTargetReaper.PlayForward();
                    AudioManager.getInstance.PlayScoreUpSE();
                }
                break;
            case DataMaster.BallType.Boss:
                // Boss effects only ever play the pokki sound for a diffuse hit on a live target:
                // an ice ball for ice, or one with hp for frog.
                if( isIceBall )
                {
                    if( isDiffuseEffect )
                    {
                        if( targetBall &&
                            !targetBall.IsDead &&
                            targetBall.isIceBall )
                        {
                            AudioManager.getInstance.PlayPokkiBarSE();
                        }
                    }
                }
                else if( isCoverFrog )
                {
                    if( isDiffuseEffect )
                    {
                        if( targetBall &&
                            !targetBall.IsDead &&
                            targetBall.Hp > 0 )
                        {
                            AudioManager.getInstance.PlayPokkiBarSE();
                        }
                    }
                }
                break;
        }

        // Only colour types, those ordered at or below White in the enum, with zero hp continue.
        // For example, Green with hp 0 goes on to the pulses, while Green with hp 2 or any UFO
        // returns here.
        if( ( ballType > DataMaster.BallType.White ) ||
            ( ballHp > 0 ) )
        {
            return;
        }

        // The enum value serves as the index into objTargetBallSlots, targetBallsCount and
        // targetStarScales. This is the same mapping ShowReleaseEffect uses when aiming.
        int ballIndex = Convert.ToInt32( ballType );

        // When the all-clear slot (the last objTargetBallSlots entry) is active with a count, it
        // takes precedence and the per-colour star is not pulsed.
        if( targetAllClearCount.text != string.Empty &&
            objTargetBallSlots[objTargetBallSlots.Length - 1].activeSelf )
        {
            targetStarAllScales.ResetToBeginning();
            targetStarAllScales.PlayForward();
            AudioManager.getInstance.PlayScoreUpSE();
        }
        else
        {
            // Returns without a pulse or sound when the colour's slot is hidden or its count text
            // is empty.
            if( !objTargetBallSlots[ballIndex].activeSelf ||
                targetBallsCount[ballIndex].text == string.Empty )
            {
                return;
            }

            targetStarScales[ballIndex].ResetToBeginning();
            targetStarScales[ballIndex].PlayForward();
            AudioManager.getInstance.PlayScoreUpSE();
        }
    }

    /// <summary>
    /// 放出エフェクトが終了した時に呼ばれる処理を行います
    /// </summary>
    /// <param name="bombType">ボムの種類</param>
    public void OnFinishedReleaseEffect( DataMaster.BombType bombType = DataMaster.BombType.End )
    {
        // The bomb overload pulses a slot without playing a sound. The enum value of BombS through
        // BombXL indexes targetSpecialScales, and End selects the boss slot. Any other value does
        // nothing.
        switch( bombType )
        {
            case DataMaster.BombType.BombS:
            case DataMaster.BombType.BombM:
            case DataMaster.BombType.BombL:
            case DataMaster.BombType.BombXL:
                targetSpecialScales[Convert.ToInt32( bombType )].ResetToBeginning();
                targetSpecialScales[Convert.ToInt32( bombType )].PlayForward();
                break;
            case DataMaster.BombType.End:
                tweenScaleTargetBoss.ResetToBeginning();
                tweenScaleTargetBoss.PlayForward();
                break;
        }
    }

    /// <summary>
    /// ゴールが変わるエフェクトを出す処理を行います
    /// </summary>
    /// <param name="ball">変わる前のボール</param>
    /// <param name="bombType">ボムの種類</param>
    public void ShowGoalChangeEffect( Ball ball, DataMaster.BombType bombType = DataMaster.BombType.End )
    {
        // A missing ball produces no effect and leaves the pool untouched.
        if( !ball )
        {
            return;
        }

        // The goal slot must be active before a star is taken. Bomb types are checked against
        // objTargetBombSlots and End against the boss slot, and an inactive slot returns early.
        switch( bombType )
        {
            case DataMaster.BombType.BombS:
            case DataMaster.BombType.BombM:
            case DataMaster.BombType.BombL:
            case DataMaster.BombType.BombXL:
                if( !objTargetBombSlots[Convert.ToInt32( bombType )].activeSelf )
                {
                    return;
                }
                break;
            case DataMaster.BombType.End:
                if( !objTargetBossSlot.activeSelf )
                {
                    return;
                }
                break;
        }

        // As in the other launchers, an empty pool means no effect.
        GameObject starObj = starPool.Pop();

        if( !starObj )
        {
            return;
        }

        // The start point uses the same viewport-to-canvas mapping, with +100 on y, as the other
        // launchers.
        Vector2 startPos = Camera.main.WorldToViewportPoint( ball.transform.position );
        Vector2 scrStartPos = new Vector2( ( ( canvasScaler.referenceResolution.x * ( startPos.x - 0.5f ) ) ),
                                           ( ( canvasScaler.referenceResolution.y * ( startPos.y - 0.5f ) ) + 100f ) );

        // Stays at zero only if bombType matches none of the cases below.
        Vector2 goalPos = Vector2.zero;

        ReleaseEffect releaseEffect = starObj.GetComponent<ReleaseEffect>();
        if( releaseEffect )
        {
            switch( bombType )
            {
                case DataMaster.BombType.BombS:
                case DataMaster.BombType.BombM:
                case DataMaster.BombType.BombL:
                case DataMaster.BombType.BombXL:
                    // The destination is taken from targetSpecialScales at the same index as the
                    // objTargetBombSlots entry checked above, offset from the pool and scaled by
                    // sizeFix as elsewhere.
                    goalPos = ( targetSpecialScales[Convert.ToInt32( bombType )].GetComponent<RectTransform>().position - starPool.GetComponent<RectTransform>().position ) * sizeFix;
                    break;
                case DataMaster.BombType.End:
                    goalPos = ( tweenScaleTargetBoss.GetComponent<RectTransform>().position - starPool.GetComponent<RectTransform>().position ) * sizeFix;
                    break;
            }

            // Uses the ReleaseEffect overload that takes bombType and the boss goal sprite instead
            // of a ball. Unlike the other launchers, this path does not add the object to
            // releaseEffectList.
            releaseEffect.ShowReleaseEffect( starPool, scrStartPos, goalPos, bombType, imageGoalInfoBoss.sprite );
        }
    }
}
