/*
 * Keeps the in-game goal UI in step with play: the OVER link gauge's fill, numbers and full
 * effect, one count label and one clear icon per goal kind, and the star effects that fly out of a
 * ball. The Add methods read a label's current text, add a delta and write the result back, so
 * each label's text is the only stored count for that goal. The Change methods start
 * PlayChangeGoalCount, which can wait on goalCountDelay and then writes an absolute count. When a
 * count reaches 0 or less, the clear icon is shown and the label is blanked. ShowReleaseEffect
 * takes a star from starPool, places it at the ball's screen position and sends it to a target.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class UIManager : MonoBehaviour
{

	#region OVERLINK GAUGE

	// OVERリンクゲージ数を設定する処理
	public void SetOverLinkGauge(int count, int countMax)
	{
		// 非表示なら処理しない
		if(!this.objOverLinkGauge.activeSelf) return;
		
		// Both values are stored before the clamp below, so the max label still shows 0 when the
		// max is 0. Example: count 3 and max 4 give a fill of 0.75. Count 5 and max 4 give 1.25,
		// which Image.fillAmount holds as 1, so the full-gauge effect turns on.
		this.uiOverCountMax = countMax;
		this.uiOverCount = count;

		// カウントがマックスの0だったらFillAmountを1にする
		if(countMax < 1) countMax = 1;

		// fillAmountに数値を設定
		this.imageOverGoalGauge.fillAmount = (float)this.uiOverCount / countMax;
		
		// 2016/07 ゲージ満タンだったらエフェクトを再生する
		this.objOverLinkEffect.SetActive((this.imageOverGoalGauge.fillAmount >= 1f));

		// テキスト反映
		this.textOverLinkGauge.text = this.uiOverCount.ToString();
		// While the gauge object is inactive, the early return above leaves uiOverCount,
		// uiOverCountMax and both labels untouched. Values sent while it is hidden are lost.
		this.textOverLinkGaugeMax.text = this.uiOverCountMax.ToString();
	}

	// OVERリンクゲージ数をゲームスタート時の初期状態に戻す処理
	public void ResetOverLinkGauge()
	{
		// 現在数を初期化してゲージを初期状態に差し戻す
		this.uiOverCount = 0;
		// The max is clamped to 1 as in SetOverLinkGauge, so a max of 0 gives an empty gauge, not NaN.
		this.imageOverGoalGauge.fillAmount = (float)this.uiOverCount / Math.Max(this.uiOverCountMax, 1);
		
		// テキストリセット
		this.textOverLinkGauge.text = this.uiOverCount.ToString();
		// Only the current count is reset. The max label keeps whatever max was last passed to
		// SetOverLinkGauge. Unlike SetOverLinkGauge, this runs even while the gauge is hidden.
		this.textOverLinkGaugeMax.text = this.uiOverCountMax.ToString();

		// 2016/07 エフェクトを非表示
		this.objOverLinkEffect.SetActive(false);
	}

	// OVERリンクゲージの表示設定
	public void SetActiveOverLinkGauge(bool isOn)
	{
		// After turning the gauge on, call SetOverLinkGauge again to show current values, because
		// updates made while it was off were dropped.
		this.objOverLinkGauge.SetActive(isOn); 
	}

	// ゲージアイコンにOVERアイコンを反映
	public void SetOverLinkGaugeIcon()
	{
		// This and SetOverLinkGaugeIconRank write the same Image, so whichever runs last decides
		// the icon.
		this.imageOverGaugeIcon.sprite = this.imageOverGoal.sprite;
	}

	// ゲージアイコンにOVER段階アイコンを反映
	public void SetOverLinkGaugeIconRank()
	{
		// The sprite comes from the ResourceManager singleton rather than from the goal slot's own
		// image.
		this.imageOverGaugeIcon.sprite = ResourceManager.getInstance.overIconSprite;
	}
	
	#endregion
	

	#region STAR

	// スターゴールカウント減少処理
	public void ChangeStarGoalCount(DataMaster.BallType type, int count, bool isDelay = true)
	{
		// The enum's integer value becomes the index into objBallsClearIcon and targetBallsCount.
		// PlayChangeGoalCount drops any value at or past BallType.End.
		StartCoroutine(PlayChangeGoalCount(DataMaster.GoalType.Star, count, isDelay, Convert.ToInt32(type)));
	}

	/// <summary>
	/// Updates the combined all-stars counter rather than one color. Counts below 1 mark it
	/// cleared.
	/// </summary>
	public void ChangeAllStarGoalCount(int count, bool isDelay = true)
	{
		// The coroutine belongs to this component, so disabling its GameObject before the delay
		// ends stops it, and the label is then never updated.
		StartCoroutine(PlayChangeAllStarGoalCount(count, isDelay));
	}

	/// <summary>
	/// The isDelay default here is never used, because the only caller always passes a value.
	/// </summary>
	private IEnumerator PlayChangeAllStarGoalCount(int count, bool isDelay = true)
	{
		if(isDelay)
			yield return this.goalCountDelay;

		// アイコンをクリア状態にする
		if(count < 1)
		{
			// The all-stars clear icon is the last slot of objBallsClearIcon, the same array that
			// single colors index by their BallType value.
			this.objBallsClearIcon[this.objBallsClearIcon.Length - 1].SetActive(true);
			this.targetAllClearCount.text = string.Empty;
		}
		// カウント反映
		else
		{
			// The label shows the count as given. No delta is applied here.
			this.targetAllClearCount.text =  count.ToString();
		}
	}
	#endregion



	#region BOMB

	// 爆弾カウント減少処理
	public void ChangeBombCount(DataMaster.BombType type, int count)
	{
		// With isDelay false the coroutine never yields, so the bomb label is written before
		// StartCoroutine returns.
		StartCoroutine(PlayChangeGoalCount(DataMaster.GoalType.Special, count, false, Convert.ToInt32(type)));
	}
	#endregion


	#region OVER
	
	// OVERのWING減少処理
	public void AddOverGoalCount(int addNum)
	{
		// The label text is the running count. After the goal is cleared the text is empty, and
		// Convert.ToInt32 throws FormatException on an empty string, so this only works while the
		// goal is still showing a number.
		int countNum = Convert.ToInt32(this.targetOverCount.text);
		// Example: a label of 3 with addNum -1 gives 2. With addNum -5 it gives -2, which takes
		// the clear branch.
		countNum += addNum;
		
		// アイコンをクリア状態にする
		if(countNum < 1)
		{
			// Because countNum is an int, a test of less than 1 behaves the same as the 0-or-less
			// test used by the other goals.
			this.objOverClearIcon.SetActive(true);
			this.targetOverCount.text = string.Empty;
			// The early return leaves the label empty instead of writing 0 or a negative number.
			return;
		}
		
		// カウント反映
		this.targetOverCount.text = string.Format("{0}", countNum);
	}

	// OVERのWING減少処理
	public void ChangeOverGoalCount(int count, bool isDelay = true)
	{
		// Over has a single slot, so typeIndex is left at its default and is ignored.
		StartCoroutine(PlayChangeGoalCount(DataMaster.GoalType.Over, count, isDelay));
	}
	#endregion

	
	#region ROCK
	
	// ロックカウント減少処理
	public void AddRockGoalCount(int addNum)
	{
		// This follows the same parse, add and write-back path as AddOverGoalCount. Example: label
		// 1 with addNum -1 gives 0, which shows the clear icon.
		int countNum = Convert.ToInt32(this.targetRockCount.text);
		countNum += addNum;
		
		// アイコンをクリア状態にする
		if(countNum <= 0)
		{
			this.objRockClearIcon.SetActive(true);
			this.targetRockCount.text = string.Empty;
			return;
		}
		
		// カウント反映
		this.targetRockCount.text = countNum.ToString();
	}
	
	// ロックカウント減少処理
	public void ChangeRockGoalCount(int count, bool isDelay = true)
	{
		// Unlike AddRockGoalCount, the count here is absolute and replaces the label rather than
		// adjusting it.
		StartCoroutine(PlayChangeGoalCount(DataMaster.GoalType.Rock, count, isDelay));
	}
	#endregion
	
	
	#region BAT
	
	// コウモリカウント減少処理
	public void AddBatGoalCount(int addNum)
	{
		// Example: label 10 with addNum 2 gives 12. A positive delta can raise a count, but it
		// cannot bring back a goal once it is cleared, because the label is then empty.
		int countNum = Convert.ToInt32(this.targetBatCount.text);
		countNum += addNum;
		
		// アイコンをクリア状態にする
		if(countNum <= 0)
		{
			this.objBatClearIcon.SetActive(true);
			this.targetBatCount.text = string.Empty;
			return;
		}
		
		// カウント反映
		this.targetBatCount.text = countNum.ToString();
	}
	
	// コウモリカウント減少処理
	public void ChangeBatGoalCount(int count, bool isDelay = true)
	{
		StartCoroutine(PlayChangeGoalCount(DataMaster.GoalType.Bat, count, isDelay));
	}
	#endregion
	
	
	#region SYRUP（シロップ） //ghost
	
	// シロップカウント減少処理
	public void AddGhostGoalCount(int addNum)
	{
		// The Ghost goal type drives the syrup counter, so keep the Ghost names when wiring new
		// calls.
		int countNum = Convert.ToInt32(this.targetGhostCount.text);
		countNum += addNum;
		
		// アイコンをクリア状態にする
		if(countNum <= 0)
		{
			this.objGhostClearIcon.SetActive(true);
			this.targetGhostCount.text = string.Empty;
			return;
		}
		
		// カウント反映
		this.targetGhostCount.text = countNum.ToString();
	}
	
	// シロップカウント減少処理
	public void ChangeGhostGoalCount(int count, bool isDelay = true)
	{
		StartCoroutine(PlayChangeGoalCount(DataMaster.GoalType.Ghost, count, isDelay));
	}
	#endregion
	

	#region JELLY
	
	// ゼリーカウント減少処理
	public void AddJellyGoalCount(int addNum)
	{
		// This needs the same precondition as the other Add methods: the label must still hold a
		// decimal integer.
		int countNum = Convert.ToInt32(this.targetJellyCount.text);
		countNum += addNum;
		
		// アイコンをクリア状態にする
		if(countNum <= 0)
		{
			this.objJellyClearIcon.SetActive(true);
			this.targetJellyCount.text = string.Empty;
			return;
		}
		
		// カウント反映
		this.targetJellyCount.text = countNum.ToString();
	}
	
	// ゼリーカウント減少処理
	public void ChangeJellyGoalCount(int count, bool isDelay = true)
	{
		StartCoroutine(PlayChangeGoalCount(DataMaster.GoalType.Jelly, count, isDelay));
	}
	#endregion
	
	
	#region FROG（マグマ）
	
	// マグマカウント減少処理
	public void AddFrogGoalCount(int addNum)
	{
		// The Frog goal type drives the magma counter, so keep the Frog names when wiring new
		// calls.
		int countNum = Convert.ToInt32(this.targetFrogCount.text);
		countNum += addNum;
		
		// アイコンをクリア状態にする
		if(countNum <= 0)
		{
			this.objFrogClearIcon.SetActive(true);
			this.targetFrogCount.text = string.Empty;
			return;
		}
		
		// カウント反映
		this.targetFrogCount.text = countNum.ToString();
	}
	
	// マグマカウント減少処理
	public void ChangeFrogGoalCount(int count, bool isDelay = true)
	{
		StartCoroutine(PlayChangeGoalCount(DataMaster.GoalType.Frog, count, isDelay));
	}
	#endregion
	
	
	#region ICE
	
	// アイスカウント減少処理
	public void AddIceGoalCount(int addNum)
	{
		int countNum = Convert.ToInt32(this.targetIceCount.text);
		countNum += addNum;
		
		// アイコンをクリア状態にする
		if(countNum <= 0)
		{
			this.objIceClearIcon.SetActive(true);
			this.targetIceCount.text = string.Empty;
			return;
		}
		
		// カウント反映
		this.targetIceCount.text = countNum.ToString();
	}
	
	// アイスカウント減少処理
	public void ChangeIceGoalCount(int count, bool isDelay = true)
	{
		StartCoroutine(PlayChangeGoalCount(DataMaster.GoalType.Ice, count, isDelay));
	}
	#endregion
	
	
	#region SPIDER WEB（くもの巣）
	
	// くもの巣カウント減少処理
	public void AddWebGoalCount(int addNum)
	{
		// The count uses the Web fields, while the coroutine route for this goal uses
		// GoalType.SpiderWeb.
		int countNum = Convert.ToInt32(this.targetWebCount.text);
		countNum += addNum;

		// アイコンをクリア状態にする
		if(countNum <= 0)
		{
			this.objWebClearIcon.SetActive(true);
			this.targetWebCount.text = string.Empty;
			return;
		}

		// カウント反映
		this.targetWebCount.text = countNum.ToString();
	}
	
	// くもの巣カウント減少処理
	public void ChangeWebGoalCount(int count, bool isDelay = true)
	{
		StartCoroutine(PlayChangeGoalCount(DataMaster.GoalType.SpiderWeb, count, isDelay));
	}
	#endregion


	#region JAIL（檻）
	
	// 檻カウント減少処理
	public void AddJailGoalCount(int addNum)
	{
		int countNum = Convert.ToInt32(this.targetJailCount.text);
		countNum += addNum;

		// アイコンをクリア状態にする
		if(countNum <= 0)
		{
			this.objJailClearIcon.SetActive(true);
			this.targetJailCount.text = string.Empty;
			return;
		}

		// カウント反映
		this.targetJailCount.text = countNum.ToString();
	}
	
	// 檻カウント減少処理
	public void ChangeJailGoalCount(int count, bool isDelay = true)
	{
		StartCoroutine(PlayChangeGoalCount(DataMaster.GoalType.Jail, count, isDelay));
	}
	#endregion
	
	
	#region REAPER（死神）
	
	// 死神カウント減少処理
	public void AddReaperGoalCount(int addNum)
	{
		int countNum = Convert.ToInt32(this.targetReaperCount.text);
		countNum += addNum;
		
		// アイコンをクリア状態にする
		if(countNum <= 0)
		{
			this.objReaperClearIcon.SetActive(true);
			this.targetReaperCount.text = string.Empty;
			return;
		}

		// カウント反映
		this.targetReaperCount.text = countNum.ToString();
	}

	// 死神カウント減少処理
	public void ChangeReaperGoalCount(int count, bool isDelay = true)
	{
		StartCoroutine(PlayChangeGoalCount(DataMaster.GoalType.Reaper, count, isDelay));
	}
	#endregion

	
	#region TIME BOMB


	// 時限爆弾カウント減少処理
	public void AddTimeBombGoalCount(int addNum)
	{
		// Example: label 2 with addNum -2 gives 0, so the clear icon is shown and the label is
		// blanked.
		int countNum = Convert.ToInt32(this.targetTimeBombCount.text);
		countNum += addNum;
		
		// アイコンをクリア状態にする
		if(countNum <= 0)
		{
			this.objTimeBombClearIcon.SetActive(true);
			this.targetTimeBombCount.text = string.Empty;
			return;
		}
		
		// カウント反映
		this.targetTimeBombCount.text = countNum.ToString();
	}

	// 時限爆弾カウント減少処理
	public void ChangeTimeBombGoalCount(int count, bool isDelay = true)
	{
		StartCoroutine(PlayChangeGoalCount(DataMaster.GoalType.TimeBomb, count, isDelay));
	}
	#endregion
	
	
	#region DROP（プロペラ）
	
	// プロペラカウント減少処理
	public void AddDropGoalCount(int addNum)
	{
		// The Drop goal type drives the propeller counter.
		int countNum = Convert.ToInt32(this.targetDropCount.text);
		countNum += addNum;
		
		// アイコンをクリア状態にする
		if(countNum < 1)
		{
			this.objDropClearIcon.SetActive(true);
			this.targetDropCount.text = string.Empty;
			return;
		}
		
		// カウント反映
		this.targetDropCount.text = countNum.ToString();
	}

	// プロペラカウント減少処理
	public void ChangeDropGoalCount(int count, bool isDelay = true)
	{
		StartCoroutine(PlayChangeGoalCount(DataMaster.GoalType.Drop, count, isDelay));
	}
	#endregion
	
	
	#region UFO（謎の物体X）
	
	// 謎の物体Xカウント減少処理
	public void AddUFOGoalCount(int addNum)
	{
		// Example: label 1 with addNum -3 gives -2, which is below 1, so the goal is marked
		// cleared.
		int countNum = Convert.ToInt32(this.targetUFOCount.text);
		countNum += addNum;
		
		// アイコンをクリア状態にする
		if(countNum < 1)
		{
			this.objUFOClearIcon.SetActive(true);
			this.targetUFOCount.text = string.Empty;
			return;
		}

		// カウント反映
		this.targetUFOCount.text = countNum.ToString();
	}
	
	// 謎の物体Xカウント減少処理
	public void ChangeUFOGoalCount(int count, bool isDelay = true)
	{
		StartCoroutine(PlayChangeGoalCount(DataMaster.GoalType.UFO, count, isDelay));
	}
	#endregion

	
	#region ALL

	// 全ての目標クリアアイコンの表示設定
	public void SetActiveAllMissionClearMark(bool isOn)
	{
		// Each clear icon is set to isOn and each count label to the opposite, so exactly one of
		// the pair is visible. Label text is not restored. A label blanked earlier stays empty
		// when isOn is false.
		for (int i = 0; i < this.objBallsClearIcon.Length; i++)
		{
			this.objBallsClearIcon[i].SetActive(isOn);
		}

		for (int i = 0; i < this.targetBallsCount.Length; i++)
		{
			this.targetBallsCount[i].gameObject.SetActive(!isOn);
		}

		this.objBatClearIcon.SetActive(isOn);
		this.targetBatCount.gameObject.SetActive(!isOn);
		this.objGhostClearIcon.SetActive(isOn);
		this.targetGhostCount.gameObject.SetActive(!isOn);
		this.objDropClearIcon.SetActive(isOn);
		this.targetDropCount.gameObject.SetActive(!isOn);
		this.objFrogClearIcon.SetActive(isOn);
		this.targetFrogCount.gameObject.SetActive(!isOn);
		this.objIceClearIcon.SetActive(isOn);
		this.targetIceCount.gameObject.SetActive(!isOn);
		this.objJailClearIcon.SetActive(isOn);
		this.targetJailCount.gameObject.SetActive(!isOn);
		this.objJellyClearIcon.SetActive(isOn);
		this.targetJellyCount.gameObject.SetActive(!isOn);
		this.objOverClearIcon.SetActive(isOn);
		this.targetOverCount.gameObject.SetActive(!isOn);
		this.objReaperClearIcon.SetActive(isOn);
		this.targetReaperCount.gameObject.SetActive(!isOn);
		this.objRockClearIcon.SetActive(isOn);
		this.targetRockCount.gameObject.SetActive(!isOn);

		// Bomb icons and labels are separate arrays of the same kind as the ball arrays, indexed
		// by BombType value.
		for (int i = 0; i < this.objBombsClearIcon.Length; i++)
		{
			this.objBombsClearIcon[i].SetActive(isOn);
		}

		for (int i = 0; i < this.targetBombsCount.Length; i++)
		{
			this.targetBombsCount[i].gameObject.SetActive(!isOn);
		}

		this.objWebClearIcon.SetActive(isOn);
		this.targetWebCount.gameObject.SetActive(!isOn);
		this.objTimeBombClearIcon.SetActive(isOn);
		this.targetTimeBombCount.gameObject.SetActive(!isOn);
		this.objUFOClearIcon.SetActive(isOn);
		this.targetUFOCount.gameObject.SetActive(!isOn);
	}
	
	#endregion
	
	
	// 2015年12月17日
	// ゴールの種類を指定して減らす処理
	private IEnumerator PlayChangeGoalCount(DataMaster.GoalType goalType, int count, bool isDelay = true, int typeIndex = 5)
	{
		// With isDelay false the method finishes without yielding, so its caller sees the label
		// updated at once.
		if(isDelay)
			yield return this.goalCountDelay;
		
		// A goal type with no case here does nothing. The delay, if any, still runs first.
		switch(goalType)
		{
		case DataMaster.GoalType.Star:
			// This guard rejects indexes at or past the End marker before either array is indexed.
			// Negative values are not checked.
			if(typeIndex >= Convert.ToInt32(DataMaster.BallType.End))
				yield break;

			// アイコンをクリア状態にする
			if(count < 1)
			{
				this.objBallsClearIcon[typeIndex].SetActive(true);
				this.targetBallsCount[typeIndex].text = string.Empty;
			}
			// カウント反映
			else
			{
                // Positive star counts go through SetBallCount, while every other case writes its
                // label text directly.
                SetBallCount((DataMaster.BallType)typeIndex, count);
            }
			break;

		case DataMaster.GoalType.Bat:
			// アイコンをクリア状態にする
			if(count <= 0)
			{
				this.objBatClearIcon.SetActive(true);
				this.targetBatCount.text = string.Empty;
			}
			// カウント反映
			else
			{
				this.targetBatCount.text = count.ToString();
			}
			break;

		case DataMaster.GoalType.Ghost:
			// アイコンをクリア状態にする
			if(count <= 0)
			{
				this.objGhostClearIcon.SetActive(true);
				this.targetGhostCount.text = string.Empty;
			}
			// カウント反映
			else
			{
				this.targetGhostCount.text = count.ToString();
			}
			break;

		case DataMaster.GoalType.Drop:
			// アイコンをクリア状態にする
			if(count < 1)
			{
				this.objDropClearIcon.SetActive(true);
				this.targetDropCount.text = string.Empty;
			}
			// カウント反映
			else
			{
				this.targetDropCount.text = count.ToString();
			}
			break;

		case DataMaster.GoalType.Frog:
			// アイコンをクリア状態にする
			if(count <= 0)
			{
				this.objFrogClearIcon.SetActive(true);
				this.targetFrogCount.text = string.Empty;
			}
			// カウント反映
			else
			{
				this.targetFrogCount.text = count.ToString();
			}
			break;

		case DataMaster.GoalType.Ice:
			// アイコンをクリア状態にする
			if(count <= 0)
			{
				this.objIceClearIcon.SetActive(true);
				this.targetIceCount.text = string.Empty;
			}
			// カウント反映
			else
			{
				this.targetIceCount.text = count.ToString();
			}
			break;

		case DataMaster.GoalType.Jail:
			// アイコンをクリア状態にする
			if(count <= 0)
			{
				this.objJailClearIcon.SetActive(true);
				this.targetJailCount.text = string.Empty;
			}
			// カウント反映
			else
			{
				this.targetJailCount.text = count.ToString();
			}
			break;

		case DataMaster.GoalType.Jelly:
			// アイコンをクリア状態にする
			if(count <= 0)
			{
				this.objJellyClearIcon.SetActive(true);
				this.targetJellyCount.text = string.Empty;
			}
			// カウント反映
			else
			{
				this.targetJellyCount.text = count.ToString();
			}
			break;

		case DataMaster.GoalType.Over:
			// アイコンをクリア状態にする
			if(count < 1)
			{
				this.objOverClearIcon.SetActive(true);
				this.targetOverCount.text = string.Empty;
			}
			// カウント反映
			else
			{
				// string.Format with {0} gives the same text as count.ToString().
				this.targetOverCount.text = string.Format("{0}", count);
			}
			break;

		case DataMaster.GoalType.Reaper:
			// アイコンをクリア状態にする
			if(count <= 0)
			{
				this.objReaperClearIcon.SetActive(true);
				this.targetReaperCount.text = string.Empty;
			}
			// カウント反映
			else
			{
				this.targetReaperCount.text = count.ToString();
			}
			break;

		case DataMaster.GoalType.Rock:
			// アイコンをクリア状態にする
			if(count <= 0)
			{
				this.objRockClearIcon.SetActive(true);
				this.targetRockCount.text = string.Empty;
			}
			// カウント反映
			else
			{
				this.targetRockCount.text = count.ToString();
			}
			break;

		case DataMaster.GoalType.Special:
			// Bomb indexes are checked against BombType.End, not BallType.End.
			if(typeIndex >= Convert.ToInt32(DataMaster.BombType.End))
				yield break;
			
			// アイコンをクリア状態にする
			if(count <= 0)
			{
				// Example: typeIndex 0 with count 0 marks bomb slot 0 cleared. A count of 3 would
				// write "3" into targetBombsCount[0].
				this.objBombsClearIcon[typeIndex].SetActive(true);
				this.targetBombsCount[typeIndex].text = string.Empty;
			}
			// カウント反映
			else
			{
				this.targetBombsCount[typeIndex].text = count.ToString();
			}
			break;

		case DataMaster.GoalType.SpiderWeb:
			// アイコンをクリア状態にする
			if(count <= 0)
			{
				this.objWebClearIcon.SetActive(true);
				this.targetWebCount.text = string.Empty;
			}
			// カウント反映
			else
			{
				this.targetWebCount.text = count.ToString();
			}
			break;

		case DataMaster.GoalType.TimeBomb:
			// アイコンをクリア状態にする
			if(count <= 0)
			{
				this.objTimeBombClearIcon.SetActive(true);
				this.targetTimeBombCount.text = string.Empty;
			}
			// カウント反映
			else
			{
				this.targetTimeBombCount.text = count.ToString();
			}
			break;

		case DataMaster.GoalType.UFO:
			// アイコンをクリアして数字を消す
			if(count < 1)
			{
				this.objUFOClearIcon.SetActive(true);
				this.targetUFOCount.text = string.Empty;
			}
			// カウント反映
			else
			{
				this.targetUFOCount.text = count.ToString();
			}
			break;
		}
	}



	#region RELEASE EFFECT

	// 放出エフェクト開始処理
	public void ShowReleaseEffect(DataMaster.BallType type, Vector3 ballPos, bool isGoToLeft = true)
	{
		// This first switch filters before anything leaves the pool. The five color balls always
		// pass. Over passes only while its slot is active and its label is not blank, meaning the
		// goal is not cleared. Every other ball type returns here.
		switch(type)
		{
		case DataMaster.BallType.Yellow:
		case DataMaster.BallType.Green:
		case DataMaster.BallType.Blue:
		case DataMaster.BallType.Puple:
        case DataMaster.BallType.White:
            break;

		case DataMaster.BallType.Over:
			if(this.targetOverCount.text == string.Empty || !this.objTargetOverSlot.activeSelf)
				return;
			break;

		default:
			return;
		}
		
		
		// 空きのある星を取得
		GameObject obj = this.starPool.Pop(); // プールから
		// An empty result means no free star is available, and the effect is skipped.
		if(!obj)
			return;

		
		// ワールド位置からスクリーン位置を取得
		Vector3 screenPos = Camera.main.WorldToViewportPoint(ballPos);
		// The viewport position runs from 0 to 1, so subtracting 0.5 and multiplying by the canvas
		// reference resolution gives offsets from the canvas center, shifted 100 up. Example: with
		// a 640 by 1136 reference, viewport (0.75, 0.25) becomes (160, -184).
		screenPos = new Vector2(this.canvasScaler.referenceResolution.x * (screenPos.x - 0.5f),
								this.canvasScaler.referenceResolution.y * (screenPos.y - 0.5f) + 100f);
		
		// goPos is only filled in by the Over branch below.
		Vector2 goPos = Vector2.zero;


		// 空きを管理する配列に入れる
		ReleaseEffect effect = obj.GetComponent<ReleaseEffect>();
		// The star is only shown and recorded when the popped object has a ReleaseEffect.
		if(effect)
		{
			switch(type)
			{
			case DataMaster.BallType.Yellow:
			case DataMaster.BallType.Green:
			case DataMaster.BallType.Blue:
			case DataMaster.BallType.Puple:
            case DataMaster.BallType.White:
                // Color stars fly straight up to y 900 on their own x, and isGoToLeft is passed
                // through.
                effect.ShowReleaseEffect(this.starPool, type, screenPos, new Vector2(screenPos.x, 900), isGoToLeft);
				break;

			case DataMaster.BallType.Over:
				if(this.targetOverCount.text != string.Empty && this.objTargetOverSlot.activeSelf)
				{
					// The world-space offset from the pool to the OVER slot, scaled by sizeFix,
					// gives the star's destination in the pool's canvas units.
					goPos = (this.objTargetOverSlot.GetComponent<RectTransform>().position - this.starPool.GetComponent<RectTransform>().position) * this.sizeFix;
					// For OVER the true argument replaces the caller's isGoToLeft.
					effect.ShowReleaseEffect(this.starPool, type, screenPos, goPos, true);
				}
				else
				{
					effect.ShowReleaseEffect(this.starPool, type, screenPos, new Vector2(screenPos.x, 900), isGoToLeft);
                }
				break;
			}
			
			// 格納
			// 2015年9月11日 シロップ対応追加（放出エフェクトの非表示エフェクトリープール）
			this.releaseEffectList.Push(effect.gameObject);
		}
	}
    #endregion
}
