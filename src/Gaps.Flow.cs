// TEMPORARY: signatures of the missing GameMaster flow members (issue 6) so the build compiles while
// they are written; each member leaves this file when its real body lands. Delete the file then.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class GameMaster : MonoBehaviour
{
    IEnumerator StartProcess() { throw new NotImplementedException("gap"); }
    void ResetTurn() { throw new NotImplementedException("gap"); }
    void ResetTimer() { throw new NotImplementedException("gap"); }
    void FinishTurn() { throw new NotImplementedException("gap"); }
    IEnumerator TimeCounter() { throw new NotImplementedException("gap"); }
    void HideWarningEffect() { throw new NotImplementedException("gap"); }
    void ResetShuffleGauge() { throw new NotImplementedException("gap"); }
    IEnumerator ScoreCounter() { throw new NotImplementedException("gap"); }
    void AddScore(int score) { throw new NotImplementedException("gap"); }
    int GetBallsScore(int ballCount) { throw new NotImplementedException("gap"); }
    void GetCoin(int coin) { throw new NotImplementedException("gap"); }
    void CheckCompleteAll() { throw new NotImplementedException("gap"); }
    void NextMission() { throw new NotImplementedException("gap"); }
    void GameSetReady() { throw new NotImplementedException("gap"); }
    void GameOver() { throw new NotImplementedException("gap"); }
    void Retry() { throw new NotImplementedException("gap"); }
    public void Continue(bool isAd) { throw new NotImplementedException("gap"); }
    IEnumerator ClearAllBombPlay() { throw new NotImplementedException("gap"); }
    void PlayGameMusic() { throw new NotImplementedException("gap"); }
    void ClearAllBall() { throw new NotImplementedException("gap"); }
    void ClearAllWall() { throw new NotImplementedException("gap"); }
    void ClearAllSeed() { throw new NotImplementedException("gap"); }
    void ClearAllSeedBall() { throw new NotImplementedException("gap"); }
    void ClearAllJail() { throw new NotImplementedException("gap"); }
    void ClearBossBall() { throw new NotImplementedException("gap"); }
    void Shuffle<T>(List<T> list) { throw new NotImplementedException("gap"); }
    List<DataMaster.BallType> GetTutorialBallList(int[] types) { throw new NotImplementedException("gap"); }
    DataMaster.BallType GetRandomBallType(bool isNormal, DataMaster.BallType exceptType) { throw new NotImplementedException("gap"); }
}
