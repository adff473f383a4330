// TEMPORARY: signatures of the missing GameMaster play members (issue 8) so the build compiles while
// they are written; each member leaves this file when its real body lands. Delete the file then.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class GameMaster : MonoBehaviour
{
    void MarkBall(Ball ball) { throw new NotImplementedException("gap"); }
    void UnMarkBall(Ball ball) { throw new NotImplementedException("gap"); }
    void UnMarkAll() { throw new NotImplementedException("gap"); }
    void FocusBall(Ball ball) { throw new NotImplementedException("gap"); }
    void DisableCheckCol(DataMaster.BallType type) { throw new NotImplementedException("gap"); }
    void EnableCheckCol() { throw new NotImplementedException("gap"); }
    void HideAllGlowBall() { throw new NotImplementedException("gap"); }
    void HideAllUnCheckedGlowBall() { throw new NotImplementedException("gap"); }
    void GlowMatchBall(Ball ball) { throw new NotImplementedException("gap"); }
    void CheckAllAttackBoss() { throw new NotImplementedException("gap"); }
    void CheckAllAttackRock() { throw new NotImplementedException("gap"); }
    void CheckAllAttackSeed() { throw new NotImplementedException("gap"); }
    void CancelAttackSeed() { throw new NotImplementedException("gap"); }
    void MatchCheck() { throw new NotImplementedException("gap"); }
    void DestroyMatchBalls(Ball ball) { throw new NotImplementedException("gap"); }
    IEnumerator DestroyBallPlay(Stack<Ball> balls, bool isFever, bool isBomb) { throw new NotImplementedException("gap"); }
    void SetBombArea(Ball ball) { throw new NotImplementedException("gap"); }
    void ShowBombArea() { throw new NotImplementedException("gap"); }
    void DisableBombArea(Ball ball) { throw new NotImplementedException("gap"); }
    IEnumerator BombPlay() { throw new NotImplementedException("gap"); }
    IEnumerator PlayBombEffect(GameObject effect, DataMaster.BombType type) { throw new NotImplementedException("gap"); }
    void BreakBall(Ball ball, bool isItem) { throw new NotImplementedException("gap"); }
    void AttackJelly(Ball ball, bool isBomb) { throw new NotImplementedException("gap"); }
    void AttackRock(Ball ball) { throw new NotImplementedException("gap"); }
    void BreakRock(Ball ball) { throw new NotImplementedException("gap"); }
    void DamageToUFO(Ball ball, int damage) { throw new NotImplementedException("gap"); }
    void DamageToReaper(Ball ball, DataMaster.BallType type) { throw new NotImplementedException("gap"); }
    void HitBoss(int damage) { throw new NotImplementedException("gap"); }
    void ChangeToLinkBall(Ball ball, bool isItem) { throw new NotImplementedException("gap"); }
    void ChangeToItemBomb(Ball ball) { throw new NotImplementedException("gap"); }
    void ChangeToItemBombM(Ball ball) { throw new NotImplementedException("gap"); }
    void OnUsedItem(DataMaster.ItemType type) { throw new NotImplementedException("gap"); }
}
