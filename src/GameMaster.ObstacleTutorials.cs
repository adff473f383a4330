/*
 * Runs scripted tutorial lessons as coroutines on GameMaster's shared state. Most lessons pick
 * fixed balls from ballList by BallNum into a local array, sweep the tutorial hand between two of
 * them, copy them into recommandList and make them glow, then enable play and poll every 0.5 s
 * until tutorialStep passes the lesson's threshold, which these lessons never raise themselves.
 * PlayTutorialBomb instead waits for a touch-and-release on one bomb ball, read through Physics2D
 * raycasts, then queues it on bombList and starts BombPlay. OnClickedTutoBombButton and
 * PlayTutorialMissionFocus advance or wait on the same tutorialStep counter.
 */
using System.Collections;
using UnityEngine;

public partial class GameMaster : MonoBehaviour
{
	private IEnumerator PlayTutorialBombFirst()
	{
		// Round one waits for tutorialStep to reach 95 and round two for 96, so this lesson spans
		// two step values; PlayTutorialWebFirst also starts at 96.
		tutorialStep = 94;
		// One cached WaitForSeconds is yielded on every poll tick instead of allocating a new one
		// per tick.
		WaitForSeconds delayWait = new WaitForSeconds(0.5f);
		UIManager.getInstance.SetActiveBlackFrame(true);
		isTutorialMission = true;
		// The black frame stays up for 4 s before any tutorial panel or hand appears.
		yield return new WaitForSeconds(4f);
		UIManager.getInstance.SetActiveForceButton(false);
		UIManager.getInstance.SetActiveBlackFrame(false);
		UIManager.getInstance.ShowTutoSmallObject(1);
		UIManager.getInstance.ShowTextTutorialDesc();
		if (!isSelectBlack)
		{
			isSelectBlack = true;
			aniStateInfo = aniSelectBlack.GetCurrentAnimatorStateInfo(0);
			// If the reverse clip SelectBlack_Re is still playing at normalizedTime t < 1, the
			// forward clip starts at 1 - t so the fade continues from the same point; for example
			// t = 0.3 starts SelectBlack at 0.7. Otherwise it starts at 0. Every later
			// isSelectBlack block repeats this.
			aniSelectBlack.Play("SelectBlack", 0, (aniStateInfo.IsName("SelectBlack_Re") && aniStateInfo.normalizedTime < 1f) ? (1f - aniStateInfo.normalizedTime) : 0f);
		}
		yield return new WaitForSeconds(0.5f);
		// Slots 0..6 take BallNum 23..29 in order. If two balls share a number, the last one in
		// ballList wins; a number that is absent leaves its slot null.
		Ball[] tutoBall = new Ball[7];
		for (int k = 0; k < ballList.Count; k++)
		{
			// Relies on enum order: every BallType declared at or after UFO is skipped, so only
			// ordinary balls can fill a slot.
			if (ballList[k].BallType >= DataMaster.BallType.UFO)
			{
				continue;
			}
			if (ballList[k].BallNum == 23)
			{
				tutoBall[0] = ballList[k];
				continue;
			}
			if (ballList[k].BallNum == 24)
			{
				tutoBall[1] = ballList[k];
				continue;
			}
			if (ballList[k].BallNum == 25)
			{
				tutoBall[2] = ballList[k];
				continue;
			}
			if (ballList[k].BallNum == 26)
			{
				tutoBall[3] = ballList[k];
				continue;
			}
			if (ballList[k].BallNum == 27)
			{
				tutoBall[4] = ballList[k];
				continue;
			}
			if (ballList[k].BallNum == 28)
			{
				tutoBall[5] = ballList[k];
				continue;
			}
			if (ballList[k].BallNum == 29)
			{
				tutoBall[6] = ballList[k];
				continue;
			}
		}
		// The hand sweeps over 3 s from slot 0 to slot 6, both taken half a unit below the ball in
		// world space before ChangeUIVector converts them; so balls 23 and 29 must both be present
		// here.
		UIManager.getInstance.PlayTutorialHandMove(UIManager.getInstance.ChangeUIVector(tutoBall[0].transform.position + Vector3.down * 0.5f), UIManager.getInstance.ChangeUIVector(tutoBall[6].transform.position + Vector3.down * 0.5f), 3f);
		// recommandList is cleared first so only the seven lesson balls are recommended and glow.
		recommandList.Clear();
		for (int j = 0; j < tutoBall.Length; j++)
		{
			recommandList.Add(tutoBall[j]);
		}
		HideAllGlowBall();
		for (int i = 0; i < recommandList.Count; i++)
		{
			recommandList[i].ShowGlowEffect();
		}
		yield return new WaitForSeconds(0.5f);
		// Input is enabled only after the glow is set and another 0.5 s has passed.
		SetGamePlayable(true);
		isGameMode = true;
		while (tutorialStep < 95)
		{
			if (!isSelectBlack)
			{
				isSelectBlack = true;
				aniStateInfo = aniSelectBlack.GetCurrentAnimatorStateInfo(0);
				aniSelectBlack.Play("SelectBlack", 0, (aniStateInfo.IsName("SelectBlack_Re") && aniStateInfo.normalizedTime < 1f) ? (1f - aniStateInfo.normalizedTime) : 0f);
			}
			// Once checkList and recommandList are both empty, the same lesson balls are added
			// back, so the hint never runs out while the step is unchanged.
			if (checkList.Count == 0 && recommandList.Count == 0)
			{
				for (int i = 0; i < tutoBall.Length; i++)
				{
					recommandList.Add(tutoBall[i]);
				}
			}
			// The glow is cleared and redrawn on every tick in which nothing is selected, which
			// undoes any glow change made between ticks.
			if (checkList.Count == 0 && recommandList.Count > 0)
			{
				HideAllGlowBall();
				for (int i = 0; i < recommandList.Count; i++)
				{
					recommandList[i].ShowGlowEffect();
				}
			}
			// autoFindTime is pinned two above autoFindTimeMax on every tick; the end of the
			// lesson sets it back to autoFindTimeMax.
			autoFindTime = autoFindTimeMax + 2;
			yield return delayWait;
		}
		// Input is shut off between rounds so no move can be made while the second set is being
		// picked.
		SetGamePlayable(false);
		isGameMode = false;
		UIManager.getInstance.HideTutorialHand();
		yield return new WaitForSeconds(0.5f);
		UIManager.getInstance.ShowTutoSmallObject(1);
		UIManager.getInstance.ShowTextTutorialDesc();
		if (!isSelectBlack)
		{
			isSelectBlack = true;
			aniStateInfo = aniSelectBlack.GetCurrentAnimatorStateInfo(0);
			aniSelectBlack.Play("SelectBlack", 0, (aniStateInfo.IsName("SelectBlack_Re") && aniStateInfo.normalizedTime < 1f) ? (1f - aniStateInfo.normalizedTime) : 0f);
		}
		yield return new WaitForSeconds(0.5f);
		// The same array is reused for BallNum 2..8. A number missing this time leaves that slot
		// holding its round-one ball.
		for (int i = 0; i < ballList.Count; i++)
		{
			if (ballList[i].BallType >= DataMaster.BallType.UFO)
			{
				continue;
			}
			if (ballList[i].BallNum == 2)
			{
				tutoBall[0] = ballList[i];
				continue;
			}
			if (ballList[i].BallNum == 3)
			{
				tutoBall[1] = ballList[i];
				continue;
			}
			if (ballList[i].BallNum == 4)
			{
				tutoBall[2] = ballList[i];
				continue;
			}
			if (ballList[i].BallNum == 5)
			{
				tutoBall[3] = ballList[i];
				continue;
			}
			if (ballList[i].BallNum == 6)
			{
				tutoBall[4] = ballList[i];
				continue;
			}
			if (ballList[i].BallNum == 7)
			{
				tutoBall[5] = ballList[i];
				continue;
			}
			if (ballList[i].BallNum == 8)
			{
				tutoBall[6] = ballList[i];
				continue;
			}
		}
		UIManager.getInstance.PlayTutorialHandMove(UIManager.getInstance.ChangeUIVector(tutoBall[0].transform.position + Vector3.down * 0.5f), UIManager.getInstance.ChangeUIVector(tutoBall[6].transform.position + Vector3.down * 0.5f), 3f);
		recommandList.Clear();
		for (int i = 0; i < tutoBall.Length; i++)
		{
			recommandList.Add(tutoBall[i]);
		}
		HideAllGlowBall();
		for (int i = 0; i < recommandList.Count; i++)
		{
			recommandList[i].ShowGlowEffect();
		}
		yield return new WaitForSeconds(0.5f);
		SetGamePlayable(true);
		isGameMode = true;
		while (tutorialStep < 96)
		{
			if (!isSelectBlack)
			{
				isSelectBlack = true;
				aniStateInfo = aniSelectBlack.GetCurrentAnimatorStateInfo(0);
				aniSelectBlack.Play("SelectBlack", 0, (aniStateInfo.IsName("SelectBlack_Re") && aniStateInfo.normalizedTime < 1f) ? (1f - aniStateInfo.normalizedTime) : 0f);
			}
			if (checkList.Count == 0 && recommandList.Count == 0)
			{
				for (int i = 0; i < tutoBall.Length; i++)
				{
					recommandList.Add(tutoBall[i]);
				}
			}
			if (checkList.Count == 0 && recommandList.Count > 0)
			{
				HideAllGlowBall();
				for (int i = 0; i < recommandList.Count; i++)
				{
					recommandList[i].ShowGlowEffect();
				}
			}
			autoFindTime = autoFindTimeMax + 2;
			yield return delayWait;
		}
		// Ordinary play begins here: score and time counters start only after the lesson, and the
		// auto-hint timer is reset to its normal value. The lesson ends after its closing panel, so
		// the bomb lesson waiting for it (PlayTutorialBombLater) keeps its hand.
		UIManager.getInstance.HideTutorialHand();
		UIManager.getInstance.HideTutorialDesc();
		UIManager.getInstance.SetActiveForceButton(true);
		StartCoroutine(ScoreCounter());
		ResetFindMatchWaitTime();
		autoFindTime = autoFindTimeMax;
		StartCoroutine(TimeCounter());
		// isTutorialMission is cleared only after the start UI and panel 1 are shown, a second
		// later than in the other lessons.
		yield return new WaitForSeconds(1f);
		UIManager.getInstance.ShowStartUI();
		UIManager.getInstance.ShowTutoSmallObject(1);
		isTutorialMission = false;
	}

	private IEnumerator PlayTutorialCrossBombFirst()
	{
		// Polls until tutorialStep reaches 100. Unlike PlayTutorialBombFirst, it starts no score
		// or time counters and shows no start UI.
		tutorialStep = 99;
		WaitForSeconds delayWait = new WaitForSeconds(0.5f);
		UIManager.getInstance.SetActiveBlackFrame(true);
		isTutorialMission = true;
		yield return new WaitForSeconds(4f);
		UIManager.getInstance.SetActiveForceButton(false);
		UIManager.getInstance.SetActiveBlackFrame(false);
		UIManager.getInstance.ShowTutoSmallObject(2);
		UIManager.getInstance.ShowTextTutorialDesc();
		if (!isSelectBlack)
		{
			isSelectBlack = true;
			aniStateInfo = aniSelectBlack.GetCurrentAnimatorStateInfo(0);
			aniSelectBlack.Play("SelectBlack", 0, (aniStateInfo.IsName("SelectBlack_Re") && aniStateInfo.normalizedTime < 1f) ? (1f - aniStateInfo.normalizedTime) : 0f);
		}
		yield return new WaitForSeconds(0.5f);
		// Eight slots: BallNum 2..8 in slots 0..6, plus ball 15 in slot 7, which glows but is not
		// on the hand's path.
		Ball[] tutoBall = new Ball[8];
		for (int i = 0; i < ballList.Count; i++)
		{
			if (ballList[i].BallType >= DataMaster.BallType.UFO)
			{
				continue;
			}
			if (ballList[i].BallNum == 2)
			{
				tutoBall[0] = ballList[i];
				continue;
			}
			if (ballList[i].BallNum == 3)
			{
				tutoBall[1] = ballList[i];
				continue;
			}
			if (ballList[i].BallNum == 4)
			{
				tutoBall[2] = ballList[i];
				continue;
			}
			if (ballList[i].BallNum == 5)
			{
				tutoBall[3] = ballList[i];
				continue;
			}
			if (ballList[i].BallNum == 6)
			{
				tutoBall[4] = ballList[i];
				continue;
			}
			if (ballList[i].BallNum == 7)
			{
				tutoBall[5] = ballList[i];
				continue;
			}
			if (ballList[i].BallNum == 8)
			{
				tutoBall[6] = ballList[i];
				continue;
			}
			if (ballList[i].BallNum == 15)
			{
				tutoBall[7] = ballList[i];
				continue;
			}
		}
		// The hand runs from slot 0 to slot 6 only, with the same half-unit downward offset and 3
		// s duration as the bomb lesson.
		UIManager.getInstance.PlayTutorialHandMove(UIManager.getInstance.ChangeUIVector(tutoBall[0].transform.position + Vector3.down * 0.5f), UIManager.getInstance.ChangeUIVector(tutoBall[6].transform.position + Vector3.down * 0.5f), 3f);
		recommandList.Clear();
		for (int k = 0; k < tutoBall.Length; k++)
		{
			recommandList.Add(tutoBall[k]);
		}
		HideAllGlowBall();
		for (int i = 0; i < recommandList.Count; i++)
		{
			recommandList[i].ShowGlowEffect();
		}
		yield return new WaitForSeconds(0.5f);
		SetGamePlayable(true);
		isGameMode = true;
		while (tutorialStep < 100)
		{
			if (!isSelectBlack)
			{
				isSelectBlack = true;
				aniStateInfo = aniSelectBlack.GetCurrentAnimatorStateInfo(0);
				aniSelectBlack.Play("SelectBlack", 0, (aniStateInfo.IsName("SelectBlack_Re") && aniStateInfo.normalizedTime < 1f) ? (1f - aniStateInfo.normalizedTime) : 0f);
			}
			if (checkList.Count == 0 && recommandList.Count == 0)
			{
				for (int i = 0; i < tutoBall.Length; i++)
				{
					recommandList.Add(tutoBall[i]);
				}
			}
			if (checkList.Count == 0 && recommandList.Count > 0)
			{
				HideAllGlowBall();
				for (int i = 0; i < recommandList.Count; i++)
				{
					recommandList[i].ShowGlowEffect();
				}
			}
			autoFindTime = autoFindTimeMax + 2;
			yield return delayWait;
		}
		// isTutorialMission is cleared right after the loop, before the hand and text are hidden.
		isTutorialMission = false;
		UIManager.getInstance.HideTutorialHand();
		UIManager.getInstance.HideTutorialDesc();
		UIManager.getInstance.SetActiveForceButton(true);
		autoFindTime = autoFindTimeMax;
	}

	private IEnumerator PlayTutorialWebFirst()
	{
		// Polls until tutorialStep reaches 97.
		tutorialStep = 96;
		WaitForSeconds delayWait = new WaitForSeconds(0.5f);
		// The black frame is switched on and off with no yield in between, so both calls land in
		// the same frame and there is no 4 s pause before the lesson UI.
		UIManager.getInstance.SetActiveBlackFrame(true);
		isTutorialMission = true;
		UIManager.getInstance.SetActiveForceButton(false);
		UIManager.getInstance.SetActiveBlackFrame(false);
		UIManager.getInstance.ShowTutoSmallObject(10);
		UIManager.getInstance.ShowTextTutorialDesc();
		if (!isSelectBlack)
		{
			isSelectBlack = true;
			aniStateInfo = aniSelectBlack.GetCurrentAnimatorStateInfo(0);
			aniSelectBlack.Play("SelectBlack", 0, (aniStateInfo.IsName("SelectBlack_Re") && aniStateInfo.normalizedTime < 1f) ? (1f - aniStateInfo.normalizedTime) : 0f);
		}
		yield return new WaitForSeconds(0.5f);
		// Three slots for BallNum 23, 24 and 25.
		Ball[] tutoBall = new Ball[3];
		for (int i = 0; i < ballList.Count; i++)
		{
			if (ballList[i].BallType >= DataMaster.BallType.UFO)
			{
				continue;
			}
			if (ballList[i].BallNum == 23)
			{
				tutoBall[0] = ballList[i];
				continue;
			}
			if (ballList[i].BallNum == 24)
			{
				tutoBall[1] = ballList[i];
				continue;
			}
			if (ballList[i].BallNum == 25)
			{
				tutoBall[2] = ballList[i];
				continue;
			}
		}
		// The hand moves over 1.5 s from ball 25 back to ball 23, using the balls' own positions
		// with no offset.
		UIManager.getInstance.PlayTutorialHandMove(UIManager.getInstance.ChangeUIVector(tutoBall[2].transform.position), UIManager.getInstance.ChangeUIVector(tutoBall[0].transform.position), 1.5f);
		recommandList.Clear();
		for (int j = 0; j < tutoBall.Length; j++)
		{
			recommandList.Add(tutoBall[j]);
		}
		HideAllGlowBall();
		for (int k = 0; k < recommandList.Count; k++)
		{
			recommandList[k].ShowGlowEffect();
		}
		yield return new WaitForSeconds(0.5f);
		SetGamePlayable(true);
		isGameMode = true;
		while (tutorialStep < 97)
		{
			if (!isSelectBlack)
			{
				isSelectBlack = true;
				aniStateInfo = aniSelectBlack.GetCurrentAnimatorStateInfo(0);
				aniSelectBlack.Play("SelectBlack", 0, (aniStateInfo.IsName("SelectBlack_Re") && aniStateInfo.normalizedTime < 1f) ? (1f - aniStateInfo.normalizedTime) : 0f);
			}
			if (checkList.Count == 0 && recommandList.Count == 0)
			{
				for (int i = 0; i < tutoBall.Length; i++)
				{
					recommandList.Add(tutoBall[i]);
				}
			}
			if (checkList.Count == 0 && recommandList.Count > 0)
			{
				HideAllGlowBall();
				for (int i = 0; i < recommandList.Count; i++)
				{
					recommandList[i].ShowGlowEffect();
				}
			}
			autoFindTime = autoFindTimeMax + 2;
			yield return delayWait;
		}
		isTutorialMission = false;
		UIManager.getInstance.HideTutorialHand();
		UIManager.getInstance.HideTutorialDesc();
		UIManager.getInstance.SetActiveForceButton(true);
		autoFindTime = autoFindTimeMax;
		yield return new WaitForSeconds(1f);
		UIManager.getInstance.ShowStartUI();
	}

	private IEnumerator PlayTutorialJailFirst()
	{
		// Polls until tutorialStep reaches 98.
		tutorialStep = 97;
		WaitForSeconds delayWait = new WaitForSeconds(0.5f);
		UIManager.getInstance.SetActiveBlackFrame(true);
		isTutorialMission = true;
		UIManager.getInstance.SetActiveForceButton(false);
		UIManager.getInstance.SetActiveBlackFrame(false);
		UIManager.getInstance.ShowTutoSmallObject(25);
		UIManager.getInstance.ShowTextTutorialDesc();
		if (!isSelectBlack)
		{
			isSelectBlack = true;
			aniStateInfo = aniSelectBlack.GetCurrentAnimatorStateInfo(0);
			aniSelectBlack.Play("SelectBlack", 0, (aniStateInfo.IsName("SelectBlack_Re") && aniStateInfo.normalizedTime < 1f) ? (1f - aniStateInfo.normalizedTime) : 0f);
		}
		yield return new WaitForSeconds(0.5f);
		// Slots 0..3 hold ordinary balls 23..26. Slot 4 holds a UFO ball with ufoIndex 0 that
		// still has lockCount above 0; if several qualify, the last in ballList wins.
		Ball[] tutoBall = new Ball[5];
		for (int i = 0; i < ballList.Count; i++)
		{
			// The else-if chain inside the non-UFO test selects the same balls as the continue
			// pattern in the other lessons.
			if (ballList[i].BallType < DataMaster.BallType.UFO)
			{
				if (ballList[i].BallNum == 23)
				{
					tutoBall[0] = ballList[i];
				}
				else if (ballList[i].BallNum == 24)
				{
					tutoBall[1] = ballList[i];
				}
				else if (ballList[i].BallNum == 25)
				{
					tutoBall[2] = ballList[i];
				}
				else if (ballList[i].BallNum == 26)
				{
					tutoBall[3] = ballList[i];
				}
			}
			if (ballList[i].BallType == DataMaster.BallType.UFO && ballList[i].ufoIndex == 0 && ballList[i].lockCount > 0)
			{
				tutoBall[4] = ballList[i];
			}
		}
		// The hand starts at the locked UFO ball and ends at ball 23, over 1.5 s.
		UIManager.getInstance.PlayTutorialHandMove(UIManager.getInstance.ChangeUIVector(tutoBall[4].transform.position), UIManager.getInstance.ChangeUIVector(tutoBall[0].transform.position), 1.5f);
		recommandList.Clear();
		for (int j = 0; j < tutoBall.Length; j++)
		{
			recommandList.Add(tutoBall[j]);
		}
		HideAllGlowBall();
		for (int k = 0; k < recommandList.Count; k++)
		{
			recommandList[k].ShowGlowEffect();
		}
		yield return new WaitForSeconds(0.5f);
		SetGamePlayable(true);
		isGameMode = true;
		while (tutorialStep < 98)
		{
			if (!isSelectBlack)
			{
				isSelectBlack = true;
				aniStateInfo = aniSelectBlack.GetCurrentAnimatorStateInfo(0);
				aniSelectBlack.Play("SelectBlack", 0, (aniStateInfo.IsName("SelectBlack_Re") && aniStateInfo.normalizedTime < 1f) ? (1f - aniStateInfo.normalizedTime) : 0f);
			}
			if (checkList.Count == 0 && recommandList.Count == 0)
			{
				for (int i = 0; i < tutoBall.Length; i++)
				{
					recommandList.Add(tutoBall[i]);
				}
			}
			if (checkList.Count == 0 && recommandList.Count > 0)
			{
				HideAllGlowBall();
				for (int i = 0; i < recommandList.Count; i++)
				{
					recommandList[i].ShowGlowEffect();
				}
			}
			autoFindTime = autoFindTimeMax + 2;
			yield return delayWait;
		}
		isTutorialMission = false;
		UIManager.getInstance.HideTutorialHand();
		UIManager.getInstance.HideTutorialDesc();
		UIManager.getInstance.SetActiveForceButton(true);
		autoFindTime = autoFindTimeMax;
		yield return new WaitForSeconds(1f);
		UIManager.getInstance.ShowStartUI();
	}

	private IEnumerator PlayTutorialReaperFirst()
	{
		// Polls until tutorialStep reaches 99.
		tutorialStep = 98;
		WaitForSeconds delayWait = new WaitForSeconds(0.5f);
		UIManager.getInstance.SetActiveBlackFrame(true);
		isTutorialMission = true;
		UIManager.getInstance.SetActiveForceButton(false);
		UIManager.getInstance.SetActiveBlackFrame(false);
		// Panel 0 is shown and HideTutoImageText is called instead of ShowTextTutorialDesc.
		UIManager.getInstance.ShowTutoSmallObject(0);
		UIManager.getInstance.HideTutoImageText();
		if (!isSelectBlack)
		{
			isSelectBlack = true;
			aniStateInfo = aniSelectBlack.GetCurrentAnimatorStateInfo(0);
			aniSelectBlack.Play("SelectBlack", 0, (aniStateInfo.IsName("SelectBlack_Re") && aniStateInfo.normalizedTime < 1f) ? (1f - aniStateInfo.normalizedTime) : 0f);
		}
		yield return new WaitForSeconds(0.5f);
		// Slots 1..3 hold ordinary balls 32..34. Slots 0 and 4 are filled from reaperList, so its
		// entries must be Ball instances.
		Ball[] tutoBall = new Ball[5];
		for (int i = 0; i < ballList.Count; i++)
		{
			if (ballList[i].BallType >= DataMaster.BallType.UFO)
			{
				continue;
			}
			if (ballList[i].BallNum == 32)
			{
				tutoBall[1] = ballList[i];
				continue;
			}
			if (ballList[i].BallNum == 33)
			{
				tutoBall[2] = ballList[i];
				continue;
			}
			if (ballList[i].BallNum == 34)
			{
				tutoBall[3] = ballList[i];
				continue;
			}
		}
		for (int j = 0; j < reaperList.Count; j++)
		{
			// The reaper with reaperLockCount 4 goes in slot 0 and the one with 3 in slot 4. With
			// duplicate counts, the last match wins.
			if (reaperList[j].reaperLockCount == 4)
			{
				tutoBall[0] = reaperList[j];
			}
			if (reaperList[j].reaperLockCount == 3)
			{
				tutoBall[4] = reaperList[j];
			}
		}
		// The hand runs from the lock-4 reaper to the lock-3 reaper over 1.5 s.
		UIManager.getInstance.PlayTutorialHandMove(UIManager.getInstance.ChangeUIVector(tutoBall[0].transform.position), UIManager.getInstance.ChangeUIVector(tutoBall[4].transform.position), 1.5f);
		recommandList.Clear();
		for (int k = 0; k < tutoBall.Length; k++)
		{
			recommandList.Add(tutoBall[k]);
		}
		HideAllGlowBall();
		for (int i = 0; i < recommandList.Count; i++)
		{
			recommandList[i].ShowGlowEffect();
		}
		yield return new WaitForSeconds(0.5f);
		SetGamePlayable(true);
		isGameMode = true;
		while (tutorialStep < 99)
		{
			if (!isSelectBlack)
			{
				isSelectBlack = true;
				aniStateInfo = aniSelectBlack.GetCurrentAnimatorStateInfo(0);
				aniSelectBlack.Play("SelectBlack", 0, (aniStateInfo.IsName("SelectBlack_Re") && aniStateInfo.normalizedTime < 1f) ? (1f - aniStateInfo.normalizedTime) : 0f);
			}
			if (checkList.Count == 0 && recommandList.Count == 0)
			{
				for (int i = 0; i < tutoBall.Length; i++)
				{
					recommandList.Add(tutoBall[i]);
				}
			}
			if (checkList.Count == 0 && recommandList.Count > 0)
			{
				HideAllGlowBall();
				for (int i = 0; i < recommandList.Count; i++)
				{
					recommandList[i].ShowGlowEffect();
				}
			}
			autoFindTime = autoFindTimeMax + 2;
			yield return delayWait;
		}
		isTutorialMission = false;
		// Closes with HideTutoObject rather than the separate hand and description hides the other
		// lessons use.
		UIManager.getInstance.HideTutoObject();
		UIManager.getInstance.SetActiveForceButton(true);
		autoFindTime = autoFindTimeMax;
		yield return new WaitForSeconds(1f);
		UIManager.getInstance.ShowStartUI();
	}

	private IEnumerator PlayTutorialBomb(Ball bombBall, DataMaster.BombType type = DataMaster.BombType.End)
	{
		// Waits for tutorialStep to reach 122, polled every 0.02 s so the hand can track the bomb
		// closely; OnClickedTutoBombButton can also move it from 121 to 122.
		tutorialStep = 121;
		WaitForSeconds delayWait = new WaitForSeconds(0.02f);
		// Input stays off for the whole lesson and is turned back on only after the bomb has been
		// queued.
		SetGamePlayable(false);
		UIManager.getInstance.SetActiveBlackFrame(true);
		yield return new WaitForSeconds(0.5f);
		// Unity's bool conversion makes this false for a null or destroyed bombBall, which skips
		// all the panel and hand setup.
		if (bombBall)
		{
			UIManager.getInstance.SetActiveBlackFrame(false);
			// Panel choice: BombS and End use panel 18 on stage 3 and panel 1 elsewhere. BombM
			// uses 2, BombL uses 3 and BombXL uses 9. Any other type gets no panel or description.
			switch (type)
			{
			case DataMaster.BombType.BombS:
			case DataMaster.BombType.End:
				if (PlayerInfoManager.getInstance.StageNum == 3)
				{
					UIManager.getInstance.ShowTutoSmallObject(18);
				}
				else
				{
					UIManager.getInstance.ShowTutoSmallObject(1);
				}
				UIManager.getInstance.ShowTextTutorialDesc();
				break;
			case DataMaster.BombType.BombM:
				UIManager.getInstance.ShowTutoSmallObject(2);
				UIManager.getInstance.ShowTextTutorialDesc();
				break;
			case DataMaster.BombType.BombL:
				UIManager.getInstance.ShowTutoSmallObject(3);
				UIManager.getInstance.ShowTextTutorialDesc();
				break;
			case DataMaster.BombType.BombXL:
				UIManager.getInstance.ShowTutoSmallObject(9);
				UIManager.getInstance.ShowTextTutorialDesc();
				break;
			}
			UIManager.getInstance.PlayTutorialHandClick(UIManager.getInstance.ChangeUIVector(bombBall.transform.position));
			UIManager.getInstance.ShowTutoFocusHandFrame();
			// For type End, or on stage 13 with any type, the image text and description are
			// hidden again, leaving only the hand and focus frame.
			if (type == DataMaster.BombType.End || PlayerInfoManager.getInstance.StageNum == 13)
			{
				UIManager.getInstance.HideTutoImageText();
				UIManager.getInstance.HideTutorialDesc();
			}
			// The frame button is turned off here, while PlayTutorialMissionFocus turns it on.
			objTutoFrameButton.SetActive(false);
		}
		yield return new WaitForSeconds(0.5f);
		isTouched = false;
		// Each tick re-reads the bomb position so the hand follows it, then handles the touch. If
		// bombBall has gone, the loop exits at once.
		while (tutorialStep < 122)
		{
			yield return delayWait;
			if (bombBall)
			{
				UIManager.getInstance.SetPositionTutorialHandClick(UIManager.getInstance.ChangeUIVector(bombBall.transform.position));
				// A new press is accepted only while no earlier touch is held; its screen point is
				// turned into a world point for the raycast.
				if (Input.touchCount > 0 && !isTouched)
				{
					if (Input.touchCount > 0)
					{
						clickPos = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
					}
					// A zero-direction ray finds the collider under the point, limited to the
					// layers in mask 1024. The Ball is read from the collider's parent, not from
					// the collider's own object.
					hit = Physics2D.Raycast(clickPos, Vector2.zero, float.PositiveInfinity, 1024);
					if (hit && hit.collider)
					{
						touchBall = hit.collider.transform.parent.GetComponent<Ball>();
						// Only a touch on this exact bomb counts; touches on other balls are
						// ignored and the loop keeps waiting.
						if (touchBall && touchBall == bombBall)
						{
							isTouched = true;
							SetBombArea(bombBall);
						}
					}
				}
				if (isTouched)
				{
					// Releasing every finger completes the lesson: the step becomes 122 and the
					// preview area is cleared. Holding on a Bomb-type ball redraws the preview on
					// each tick.
					if (Input.touchCount < 1)
					{
						isTouched = false;
						tutorialStep = 122;
						DisableBombArea(bombBall);
					}
					else if (touchBall && touchBall.BallType == DataMaster.BallType.Bomb)
					{
						ShowBombArea();
					}
				}
				continue;
			}
			break;
		}
		// The bomb is pushed onto bombList and its area is set again, since a release had disabled
		// it, before BombPlay starts.
		bombList.Push(bombBall);
		SetBombArea(bombBall);
		StartCoroutine(BombPlay());
		UIManager.getInstance.HideTutorialHand();
		UIManager.getInstance.SetActiveTutorialFrame(false);
		UIManager.getInstance.SetActiveBlackFrame(false);
		SetGamePlayable(true);
		// The reverse fade mirrors the forward case, so SelectBlack at t = 0.4 starts
		// SelectBlack_Re at 0.6. Clearing isSelectBlack lets later code play the forward fade
		// again.
		isSelectBlack = false;
		aniStateInfo = aniSelectBlack.GetCurrentAnimatorStateInfo(0);
		aniSelectBlack.Play("SelectBlack_Re", 0, (aniStateInfo.IsName("SelectBlack") && aniStateInfo.normalizedTime < 1f) ? (1f - aniStateInfo.normalizedTime) : 0f);
		// ShowStartUI is used for stages 1 and 3 with BombS and stage 20 with BombM.
		if ((PlayerInfoManager.getInstance.StageNum == 1 || PlayerInfoManager.getInstance.StageNum == 3) && type == DataMaster.BombType.BombS)
		{
			autoFindTime = autoFindTimeMax;
			yield return new WaitForSeconds(1f);
			UIManager.getInstance.ShowStartUI();
		}
		if (PlayerInfoManager.getInstance.StageNum == 20 && type == DataMaster.BombType.BombM)
		{
			autoFindTime = autoFindTimeMax;
			yield return new WaitForSeconds(1f);
			UIManager.getInstance.ShowStartUI();
		}
		// Runs after any start-UI delay above. On stage 1 or 3 this panel appears only for BombS,
		// while stage 13 shows panel 6 for every bomb type.
		switch (PlayerInfoManager.getInstance.StageNum)
		{
		case 1:
			if (type == DataMaster.BombType.BombS)
			{
				UIManager.getInstance.ShowTutoSmallObject(0);
			}
			break;
		case 3:
			if (type == DataMaster.BombType.BombS)
			{
				UIManager.getInstance.ShowTutoSmallObject(18);
			}
			break;
		case 13:
			UIManager.getInstance.ShowTutoSmallObject(6);
			break;
		}
	}

	/// <summary>
	/// Only steps 121 and 81 advance, each by exactly one, so clicks at any other step, including
	/// repeated clicks after 122, do nothing.
	/// </summary>
	public void OnClickedTutoBombButton()
	{
		if (tutorialStep == 121 || tutorialStep == 81)
		{
			tutorialStep++;
		}
	}

	private IEnumerator PlayTutorialMissionFocus()
	{
		// Polled every 0.1 s. The wait ends at step 72, which OnClickedTutoBombButton does not
		// produce, since it accepts only 121 and 81.
		WaitForSeconds delayWait = new WaitForSeconds(0.1f);
		isTutorialMission = true;
		tutorialStep = 71;
		// After 3 s the mission-info hand for the current stage appears; 1 s later the focus frame
		// opens and the frame button is enabled.
		yield return new WaitForSeconds(3f);
		UIManager.getInstance.ShowTutoMissionInfoHand(PlayerInfoManager.getInstance.StageNum);
		yield return new WaitForSeconds(1f);
		UIManager.getInstance.ShowTutoFocusHandFrame();
		UIManager.getInstance.HideTutoImageText();
		UIManager.getInstance.HideTutorialDesc();
		objTutoFrameButton.SetActive(true);
		while (tutorialStep < 72)
		{
			yield return delayWait;
		}
		// Once released, the popup and hand close, and play is enabled 0.5 s later, together with
		// clearing the tutorial and black frames.
		UIManager.getInstance.HideMissionInfoPopup();
		UIManager.getInstance.HideTutoMissionInfoHand();
		yield return new WaitForSeconds(0.5f);
		isTutorialMission = false;
		SetGamePlayable(true);
		isGameMode = true;
		UIManager.getInstance.SetActiveTutorialFrame(false);
		UIManager.getInstance.SetActiveBlackFrame(false);
		// The start UI gets 1 when limitType is Unlimited, otherwise 0.
		UIManager.getInstance.ShowStartUI((limitType == DataMaster.LimitType.Unlimited) ? 1 : 0);
	}
}
