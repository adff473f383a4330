using System;
using System.Collections.Generic;
using UnityEngine;

// 스테이지 데이터: Resources/StageTable.txt 를 처음 쓸 때 한 번 읽는다.
// One row per stage and mission step, one tab-separated column per getter (named as the getter
// without "Get"); lists inside a cell are comma-separated. A stage or step with no row answers
// as a stage without data: no goals, Unlimited, zeros, '0' and "".
public class DBManager : MonoBehaviour {
    #region Singleton
    private static DBManager instance;

    public static DBManager getInstance {
        get {
            if(instance == null)
                instance = FindObjectOfType (typeof(DBManager)) as DBManager;

            return instance;
        }
    }
    #endregion

    Dictionary<string, int> columns;
    Dictionary<int, string[]> rows;
    Dictionary<int, int> lastSteps;

    private void Load () {
        columns = new Dictionary<string, int>();
        rows = new Dictionary<int, string[]>();
        lastSteps = new Dictionary<int, int>();

        var lines = (Resources.Load("StageTable") as TextAsset).text.Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
        var header = lines[0].Split('\t');
        for(int i = 0; i < header.Length; i++)
            columns[header[i]] = i;

        for(int i = 1; i < lines.Length; i++) {
            var cells = lines[i].Split('\t');
            int stage = int.Parse(cells[0]);
            int step = int.Parse(cells[1]);
            rows[stage * 100 + step] = cells;
            if(!lastSteps.ContainsKey(stage) || lastSteps[stage] < step)
                lastSteps[stage] = step;
        }
    }

    private string Cell (int stageNum, int missionStep, string column) {
        if(rows == null)
            Load();

        string[] cells;
        return rows.TryGetValue(stageNum * 100 + missionStep, out cells) ? cells[columns[column]] : "";
    }

    private int Int (int stageNum, int missionStep, string column) {
        int value;
        int.TryParse(Cell(stageNum, missionStep, column), out value);
        return value;
    }

    // A fresh array on every call (callers write into it), at least length long.
    private int[] Ints (int stageNum, int missionStep, string column, int length) {
        var cells = Cell(stageNum, missionStep, column).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        var values = new int[Math.Max(length, cells.Length)];
        for(int i = 0; i < cells.Length; i++)
            values[i] = int.Parse(cells[i]);
        return values;
    }

    private char Char (int stageNum, int missionStep, string column) {
        var cell = Cell(stageNum, missionStep, column);
        return cell.Length > 0 ? cell[0] : '0';
    }

    // The index of the stage's last mission step: 0 for a one-step stage.
    public int GetStepCount (int stageNum) {
        if(rows == null)
            Load();

        int step;
        lastSteps.TryGetValue(stageNum, out step);
        return step;
    }

    public DataMaster.LimitType GetLimitType (int stageNum, int missionStep = 0) {
        DataMaster.LimitType type;
        Enum.TryParse(Cell(stageNum, missionStep, "LimitType"), out type);
        return type;
    }

    public HashSet<DataMaster.GoalType> GetGoalType (int stageNum, int missionStep = 0) {
        var types = new HashSet<DataMaster.GoalType>();
        foreach(var name in Cell(stageNum, missionStep, "GoalType").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            types.Add((DataMaster.GoalType)Enum.Parse(typeof(DataMaster.GoalType), name));
        return types;
    }

    // Turns (Turn limit) and seconds (Time limit) a stage starts with.
    public int GetTurnCount (int stageNum, int missionStep = 0) { return Int(stageNum, missionStep, "TurnCount"); }
    public int GetTimeCount (int stageNum, int missionStep = 0) { return Int(stageNum, missionStep, "TimeCount"); }

    public int GetMapType (int stageNum, int missionStep = 0) { return Int(stageNum, missionStep, "MapType"); }
    public int GetBallCount (int stageNum, int missionStep = 0) { return Int(stageNum, missionStep, "BallCount"); }
    public int GetMaxScore (int stageNum, int missionStep = 0) { return Int(stageNum, missionStep, "MaxScore"); }
    public int GetGoalScore (int stageNum, int missionStep = 0) { return Int(stageNum, missionStep, "GoalScore"); }
    public int GetComboGoalCount (int stageNum, int missionStep = 0) { return Int(stageNum, missionStep, "ComboGoalCount"); }
    public int GetRockGoalCount (int stageNum, int missionStep = 0) { return Int(stageNum, missionStep, "RockGoalCount"); }
    public int GetBatGoalCount (int stageNum, int missionStep = 0) { return Int(stageNum, missionStep, "BatGoalCount"); }
    public int GetGhostGoalCount (int stageNum, int missionStep = 0) { return Int(stageNum, missionStep, "GhostGoalCount"); }
    public int GetJellyGoalCount (int stageNum, int missionStep = 0) { return Int(stageNum, missionStep, "JellyGoalCount"); }
    public int GetFrogGoalCount (int stageNum, int missionStep = 0) { return Int(stageNum, missionStep, "FrogGoalCount"); }
    public int GetIceGoalCount (int stageNum, int missionStep = 0) { return Int(stageNum, missionStep, "IceGoalCount"); }
    public int GetSnowBallCount (int stageNum, int missionStep = 0) { return Int(stageNum, missionStep, "SnowBallCount"); }
    public int GetWebGoalCount (int stageNum, int missionStep = 0) { return Int(stageNum, missionStep, "WebGoalCount"); }
    public int GetUFOHp (int stageNum, int missionStep = 0) { return Int(stageNum, missionStep, "UFOHp"); }
    public int GetUFOStart (int stageNum, int missionStep = 0) { return Int(stageNum, missionStep, "UFOStart"); }
    public int GetUFOGoalCount (int stageNum, int missionStep = 0) { return Int(stageNum, missionStep, "UFOGoalCount"); }
    public int GetJailHpCount (int stageNum, int missionStep = 0) { return Int(stageNum, missionStep, "JailHpCount"); }
    public int GetJailStartCount (int stageNum, int missionStep = 0) { return Int(stageNum, missionStep, "JailStartCount"); }
    public int GetJailGoalCount (int stageNum, int missionStep = 0) { return Int(stageNum, missionStep, "JailGoalCount"); }
    public int GetReaperCount (int stageNum, int missionStep = 0) { return Int(stageNum, missionStep, "ReaperCount"); }
    public int GetReaperGoalCount (int stageNum, int missionStep = 0) { return Int(stageNum, missionStep, "ReaperGoalCount"); }
    public int GetTimeBombStartCount (int stageNum, int missionStep = 0) { return Int(stageNum, missionStep, "TimeBombStartCount"); }
    public int GetTimeBombGoalCount (int stageNum, int missionStep = 0) { return Int(stageNum, missionStep, "TimeBombGoalCount"); }
    public int GetDropGoalCount (int stageNum, int missionStep = 0) { return Int(stageNum, missionStep, "DropGoalCount"); }
    public int GetBossHp (int stageNum, int missionStep = 0) { return Int(stageNum, missionStep, "BossHp"); }
    public int GetBossCount (int stageNum, int missionStep = 0) { return Int(stageNum, missionStep, "BossCount"); }
    public int GetOverGoal (int stageNum, int missionStep = 0) { return Int(stageNum, missionStep, "OverGoal"); }
    public int GetOverCount (int stageNum, int missionStep = 0) { return Int(stageNum, missionStep, "OverCount"); }

    public int[] GetStarPerList (int stageNum, int missionStep = 0) { return Ints(stageNum, missionStep, "StarPerList", 5); }
    public int[] GetStarGoalList (int stageNum, int missionStep = 0) { return Ints(stageNum, missionStep, "StarGoalList", 5); }
    public int[] GetClearStarList (int stageNum, int missionStep = 0) { return Ints(stageNum, missionStep, "ClearStarList", 5); }
    public int[] GetSpecialGoalList (int stageNum, int missionStep = 0) { return Ints(stageNum, missionStep, "SpecialGoalList", 4); }
    public int[] GetJellyStarList (int stageNum, int missionStep = 0) { return Ints(stageNum, missionStep, "JellyStarList", 10); }
    public int[] GetRockCounts (int stageNum, int missionStep = 0) { return Ints(stageNum, missionStep, "RockCounts", 3); }
    public int[] GetBatCounts (int stageNum, int missionStep = 0) { return Ints(stageNum, missionStep, "BatCounts", 3); }
    public int[] GetGhostCounts (int stageNum, int missionStep = 0) { return Ints(stageNum, missionStep, "GhostCounts", 3); }
    public int[] GetFrogCount (int stageNum, int missionStep = 0) { return Ints(stageNum, missionStep, "FrogCount", 3); }
    public int[] GetIceCount (int stageNum, int missionStep = 0) { return Ints(stageNum, missionStep, "IceCount", 3); }
    public int[] GetWebCounts (int stageNum, int missionStep = 0) { return Ints(stageNum, missionStep, "WebCounts", 2); }
    public int[] GetUFOGoalList (int stageNum, int missionStep = 0) { return Ints(stageNum, missionStep, "UFOGoalList", 5); }
    public int[] GetJailCounts (int stageNum, int missionStep = 0) { return Ints(stageNum, missionStep, "JailCounts", 5); }
    public int[] GetReaperLockCounts (int stageNum, int missionStep = 0) { return Ints(stageNum, missionStep, "ReaperLockCounts", 0); }
    public int[] GetReaperTypes (int stageNum, int missionStep = 0) { return Ints(stageNum, missionStep, "ReaperTypes", 0); }
    public int[] GetTimeBombHpCounts (int stageNum, int missionStep = 0) { return Ints(stageNum, missionStep, "TimeBombHpCounts", 3); }
    public int[] GetTimeBombCounts (int stageNum, int missionStep = 0) { return Ints(stageNum, missionStep, "TimeBombCounts", 15); }

    public char GetBossType (int stageNum, int missionStep = 0) { return Char(stageNum, missionStep, "BossType"); }
    public char GetSpecialBossType (int stageNum, int missionStep = 0) { return Char(stageNum, missionStep, "SpecialBossType"); }
    public string GetDropType (int stageNum, int missionStep = 0) { return Cell(stageNum, missionStep, "DropType"); }
}
