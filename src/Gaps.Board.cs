// TEMPORARY: signatures of the missing GameMaster board members (issue 7) so the build compiles while
// they are written; each member leaves this file when its real body lands. Delete the file then.
using System;
using UnityEngine;

public partial class GameMaster : MonoBehaviour
{
    Ball CreateTypeBall(DataMaster.BallType type) { throw new NotImplementedException("gap"); }
    Ball CreateLinkBall() { throw new NotImplementedException("gap"); }
    Ball CreateUFOBall(int typeIndex) { throw new NotImplementedException("gap"); }
    Ball CreateSnowBall() { throw new NotImplementedException("gap"); }
    Ball CreateTBombBall(int typeIndex, int countDown) { throw new NotImplementedException("gap"); }
    Ball CreateReaperBall(int reaperIndex, bool[] isMarked, int lockCount) { throw new NotImplementedException("gap"); }
    void CreateBossBall() { throw new NotImplementedException("gap"); }
    void CreateBomb(Ball ball, DataMaster.BombType type) { throw new NotImplementedException("gap"); }
    void CreateBomb(Vector2 pos, DataMaster.BombType type) { throw new NotImplementedException("gap"); }
    void CreateNormalBalls(int count) { throw new NotImplementedException("gap"); }
    void CreateDropBall() { throw new NotImplementedException("gap"); }
    int GetUfoIndex() { throw new NotImplementedException("gap"); }
    void SetUFOHpTarget(Ball ball) { throw new NotImplementedException("gap"); }
    bool IsInConvertibleSectorBatBox(int ballNum) { throw new NotImplementedException("gap"); }
    bool IsInConvertibleSectorBat(int ballNum) { throw new NotImplementedException("gap"); }
    bool IsInConvertibleSectorGhost(int ballNum) { throw new NotImplementedException("gap"); }
    bool IsInConvertibleSectorJelly(int ballNum) { throw new NotImplementedException("gap"); }
    bool IsInConvertibleSectorJelly(Ball ball) { throw new NotImplementedException("gap"); }
    bool IsInConvertibleSectorSnowBall(int ballNum) { throw new NotImplementedException("gap"); }
    bool IsInConvertibleSectorSnowBall(Ball ball) { throw new NotImplementedException("gap"); }
    bool IsInConvertibleSectorUFO(Ball ball) { throw new NotImplementedException("gap"); }
    bool IsInConvertibleSectorFrog1(Ball ball) { throw new NotImplementedException("gap"); }
    bool IsInConvertibleSectorFrog2(Ball ball) { throw new NotImplementedException("gap"); }
    bool IsInConvertibleSectorFrog3(Ball ball) { throw new NotImplementedException("gap"); }
    bool IsInConvertibleSectorIce1(Ball ball) { throw new NotImplementedException("gap"); }
    bool IsInConvertibleSectorIce2(Ball ball) { throw new NotImplementedException("gap"); }
    bool IsInConvertibleSectorIce3(Ball ball) { throw new NotImplementedException("gap"); }
    bool IsInConvertibleSectorTimeBomb1(Ball ball) { throw new NotImplementedException("gap"); }
    bool IsInConvertibleSectorTimeBomb2(Ball ball) { throw new NotImplementedException("gap"); }
    bool IsInConvertibleSectorTimeBomb3(Ball ball) { throw new NotImplementedException("gap"); }
    bool IsInConvertibleSectorJail(Ball ball) { throw new NotImplementedException("gap"); }
    bool IsInConvertibleSectorSpiderWeb(Ball ball) { throw new NotImplementedException("gap"); }
    void KillBall(Ball ball) { throw new NotImplementedException("gap"); }
    void DestroyBall(Ball ball) { throw new NotImplementedException("gap"); }
    void RebornBall(Ball ball) { throw new NotImplementedException("gap"); }
}
