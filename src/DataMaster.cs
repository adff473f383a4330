// 게임 전체에서 쓰는 열거형 모음
namespace DataMaster
{
    /// <summary>
    /// Values below End are the five colours. GameMaster treats any value under End as a plain
    /// colour ball and uses it as an array index, so new colours belong before End and other kinds
    /// after it.
    /// </summary>
    public enum BallType
    {
        Yellow = 0,
        Green = 1,
        Blue = 2,
        Puple = 3,
        White = 4,
        End = 5,
        Bomb = 6,
        UFO = 7,
        Link = 8,
        Rock = 9,
        Drop = 10,
        Boss = 11,
        Over = 12,
    }

    public enum BombType
    {
        BombS = 0,
        BombM = 1,
        BombL = 2,
        BombXL = 3,
        End = 4,
    }

    public enum ItemType
    {
        Hammer = 0,
        Rainbow = 1,
        Pallette = 2,
        Bomb = 3,
        BombM = 4,
        End = 5,
    }

    public enum RankGameType
    {
        TurnScore = 0,
        TurnLink = 1,
        TimeScore = 2,
        TimeLink = 3,
        Combo = 4,
        End = 5,
    }

    public enum LimitType
    {
        Unlimited = 0,
        Turn = 1,
        Time = 2,
    }

    // Stored as an int in PlayerPrefs "Language"
    public enum LanguageType
    {
        English = 0,
        Korean,
        ChineseSm,
        ChineseTr,
        Japanese,
        Spanish,
        Portuguese,
        Russian,
        Italian,
        German,
        French,
        Indonesian,
        Thai,
        Arabic,
        /// <summary>
        /// Vietnamese is pinned to 14 while the entries above count up from 0, so an entry inserted
        /// above it would share its value.
        /// </summary>
        Vietnamese = 14,
    }

    public enum GoalType
    {
        Star = 0,
        Special,
        Score,
        Boss,
        Rock,
        Bat,
        Ghost,
        Jelly,
        Drop,
        UFO,
        Over,
        Combo,
        ClearAllStar,
        Frog,
        Ice,
        SpiderWeb,
        Jail,
        Reaper,
        TimeBomb,
        End = 19,
    }

    public enum MapType
    {
        Normal = 0,
        Special1,
        Special2,
        Special3,
        End,
    }

    public enum BossType
    {
        Normal = 0,
        Water,
        Ice,
        End,
    }

    public enum AdRequestType
    {
        ContinueGame = 0,
        HeartCharge,
    }

    // Index of ResourceManager.chainEffectSprites
    public enum KillEffectType
    {
        Good = 0,
        Great,
        Excellent,
        Perfect,
    }
}
