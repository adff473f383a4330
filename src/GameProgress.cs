/*
 * Keeps star counts per stage in a dictionary and converts them to and from text. The text starts
 * with the header "GPv3" and holds key!value pairs separated by '?', covering the stage records
 * plus gold, item counts and several PlayerPrefs values. ToBytes builds that text through
 * ToStrings. MergeWith decodes bytes through FromString, which writes gold, items and prefs
 * straight into PlayerInfoManager and PlayerPrefs while parsing and returns only the stage
 * records, which then replace the local ones. Stage numbers are stored one lower than given, and
 * the text keeps that stored key, so FromString adds one back before calling InputData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

public class GameProgress : MonoBehaviour
{
    private static GameProgress instance;
    /// <summary>
    /// Finds the scene instance on first use and caches it. It stays null while no GameProgress
    /// exists in the scene.
    /// </summary>
    public static GameProgress getInstance
    {
        get
        {
            if (instance == null)
            {
                instance = GameObject.FindObjectOfType(typeof(GameProgress)) as GameProgress;
            }

            return instance;
        }
    }

    public class StageRecord
    {
        private int star;
        public StageRecord(int star)
        {
            Star = star;
        }
        public int Star { get => star; set => star = value; }
    }
    /// <summary>
    /// Keyed by stage number minus one, clamped at zero, with the star count as the value.
    /// </summary>
    private Dictionary<int, int> stageRecords = new Dictionary<int, int>();

    // Use this for initialization
    void Start()
    {
    }

    /// <summary>
    /// Applies the same minus-one shift as InputData, so GetData(5) reads what InputData(5, n)
    /// wrote. A stage with no record gives 0.
    /// </summary>
    public int GetData(int stageNum)
    {
        stageNum--;

        if (stageNum < 0)
        {
            stageNum = 0;
        }

        if (stageRecords.ContainsKey(stageNum))
        {
            return stageRecords[stageNum];
        }
        else
        {
            return 0;
        }
    }

    public byte[] ToBytes()
    {
        // Uses the same encoding as the decode in MergeWith, so bytes from ToBytes parse back
        // through FromString.
        return Encoding.Default.GetBytes(ToStrings());
    }

    public void MergeWith(byte[] data)
    {
        GameProgress progress = FromString(Encoding.Default.GetString(data));

        // Data that is not a save keeps the local records.
        if (progress == null)
        {
            return;
        }

        // Replaces rather than merges, so local records absent from the data are dropped. For
        // example, local stages 1 to 10 and saved stages 1 to 5 leave only 1 to 5.
        stageRecords.Clear();

        foreach (var rec in progress.stageRecords)
        {
            stageRecords.Add(rec.Key, rec.Value);
        }
    }

    public void InputData(int key, int star)
    {
        // Stage 1, stage 0 and negative stages all land on key 0 and share one record.
        key--;
        if (key < 0)
        {
            key = 0;
        }
        // A repeated stage overwrites the earlier star count rather than keeping the higher one.
        if (stageRecords.ContainsKey(key))
        {
            stageRecords[key] = star;
        }
        else
        {
            stageRecords.Add(key, star);
        }
    }

    public string ToStrings()
    {
        // The result looks like GPv3?0!3?1!2?9981!… with the stage records in dictionary order,
        // then the fixed keys 9981 to 9998, skipping 9992 and 9993. Each PlayerPrefs value falls
        // back to its GetInt default when unset.
        var data_string = "GPv3";

        foreach (var rec in stageRecords)
        {
            data_string = string.Format("{0}?{1}!{2}", data_string, rec.Key, rec.Value);
        }

        data_string = string.Format("{0}?9981!{1}", data_string, PlayerInfoManager.getInstance.Gold);
        data_string = string.Format("{0}?9982!{1}", data_string, PlayerInfoManager.getInstance.Item1Count);
        data_string = string.Format("{0}?9983!{1}", data_string, PlayerInfoManager.getInstance.Item2Count);
        data_string = string.Format("{0}?9984!{1}", data_string, PlayerInfoManager.getInstance.Item3Count);
        data_string = string.Format("{0}?9985!{1}", data_string, PlayerInfoManager.getInstance.Item4Count);
        data_string = string.Format("{0}?9986!{1}", data_string, PlayerInfoManager.getInstance.Item5Count);
        data_string = string.Format("{0}?9987!{1}", data_string, PlayerInfoManager.getInstance.Item6Count);
        data_string = string.Format("{0}?9988!{1}", data_string, PlayerPrefs.GetInt("CouponLog", 11111));
        data_string = string.Format("{0}?9989!{1}", data_string, PlayerPrefs.GetInt("DailyRewardNum", 0));
        data_string = string.Format("{0}?9990!{1}", data_string, PlayerPrefs.GetInt("StarReward", 0));
        data_string = string.Format("{0}?9991!{1}", data_string, PlayerPrefs.GetInt("StarRewardNum", 0));
        data_string = string.Format("{0}?9994!{1}", data_string, PlayerPrefs.GetInt("RankRecordTurnScore", 0));
        data_string = string.Format("{0}?9995!{1}", data_string, PlayerPrefs.GetInt("RankRecordTurnLink", 0));
        data_string = string.Format("{0}?9996!{1}", data_string, PlayerPrefs.GetInt("RankRecordTimeScore", 0));
        data_string = string.Format("{0}?9997!{1}", data_string, PlayerPrefs.GetInt("RankRecordTimeLink", 0));
        data_string = string.Format("{0}?9998!{1}", data_string, PlayerPrefs.GetInt("RankRecordCombo", 0));

        return data_string;
    }

    /// <summary>
    /// Returns an empty object for null input, null for a wrong header, and otherwise a new object
    /// holding only the stage records.
    /// </summary>
    public static GameProgress FromString(string input)
    {
        GameProgress progress = new GameProgress();

        if (input == null)
        {
            return progress;
        }

        var parts = input.Split('?');

        if (parts.Length > 0)
        {
            // A missing or different header returns null without touching player values, so the
            // caller keeps its stage records.
            if (!parts[0].StartsWith("GPv3", StringComparison.Ordinal))
            {
                Debug.LogError("Failed to parse game progress from: " + input);
                return null;
            }

            if (parts.Length > 1)
            {
                for (int i = 1; i < parts.Length; i++)
                {
                    var kvp = parts[i].Split('!');
                    // Pieces without a '!' are skipped, and any text after a second '!' is
                    // ignored.
                    if (kvp.Length >= 2)
                    {
                        // Fixed keys are applied to gold, items or PlayerPrefs at once, and any
                        // other key is read as a stage record. Convert.ToInt32 throws on
                        // non-numeric text, which stops the parse with the earlier values already
                        // applied.
                        switch (kvp[0])
                        {
                            case "9981":
                                PlayerInfoManager.getInstance.ChangeGold(Convert.ToInt32(kvp[1]));
                                break;
                            case "9982":
                                PlayerInfoManager.getInstance.SetItemCount(DataMaster.ItemType.Hammer, Convert.ToInt32(kvp[1]));
                                break;
                            case "9983":
                                PlayerInfoManager.getInstance.SetItemCount(DataMaster.ItemType.Rainbow, Convert.ToInt32(kvp[1]));
                                break;
                            case "9984":
                                PlayerInfoManager.getInstance.SetItemCount(DataMaster.ItemType.Pallette, Convert.ToInt32(kvp[1]));
                                break;
                            case "9985":
                                PlayerInfoManager.getInstance.SetItemCount(DataMaster.ItemType.Bomb, Convert.ToInt32(kvp[1]));
                                break;
                            case "9986":
                                PlayerInfoManager.getInstance.SetItemCount(DataMaster.ItemType.BombM, Convert.ToInt32(kvp[1]));
                                break;
                            case "9987":
                                PlayerInfoManager.getInstance.SetItemCount(DataMaster.ItemType.End, Convert.ToInt32(kvp[1]));
                                break;
                            case "9988":
                                PlayerPrefs.SetInt("CouponLog", Convert.ToInt32(kvp[1]));
                                break;
                            case "9989":
                                PlayerPrefs.SetInt("DailyRewardNum", Convert.ToInt32(kvp[1]));
                                break;
                            case "9990":
                                PlayerPrefs.SetInt("StarReward", Convert.ToInt32(kvp[1]));
                                break;
                            case "9991":
                                PlayerPrefs.SetInt("StarRewardNum", Convert.ToInt32(kvp[1]));
                                break;
                            case "9994":
                                PlayerPrefs.SetInt("RankRecordTurnScore", Convert.ToInt32(kvp[1]));
                                break;
                            case "9995":
                                PlayerPrefs.SetInt("RankRecordTurnLink", Convert.ToInt32(kvp[1]));
                                break;
                            case "9996":
                                PlayerPrefs.SetInt("RankRecordTimeScore", Convert.ToInt32(kvp[1]));
                                break;
                            case "9997":
                                PlayerPrefs.SetInt("RankRecordTimeLink", Convert.ToInt32(kvp[1]));
                                break;
                            case "9998":
                                PlayerPrefs.SetInt("RankRecordCombo", Convert.ToInt32(kvp[1]));
                                break;
                            default:
                                // The +1 undoes the stored minus-one shift, so text key 4 becomes
                                // InputData(5, …), which stores under 4 again.
                                progress.InputData(Convert.ToInt32(kvp[0]) + 1, Convert.ToInt32(kvp[1]));
                                break;
                        }
                    }
                }

                // Persists the PlayerPrefs writes made above. It runs only when at least one piece
                // follows the header.
                PlayerPrefs.Save();
            }
        }

        return progress;
    }

    public int GetStageKey(int stageNum, int stepNum)
    {
        // Joins the stage with the step padded to two digits, so stage 12 and step 3 give "1203",
        // which becomes 1203. A step of 100 or more adds digits, so 12 and 100 give 12100.
        return Convert.ToInt32(string.Format("{0}{1:d2}", stageNum, stepNum));
    }
}
