using UnityEngine;

// Tuning values shared across the game: difficulty, meta level curve, screen settings and camp
// upgrades.
namespace Common
{
    public static class GameDifficultyValues
    {
        public static int getStartingGold(GameDifficulty difficulty)
        {
            switch (difficulty)
            {
                case GameDifficulty.easy:
                    return 1500;
                case GameDifficulty.hard:
                    return 500;
                default:
                    return 1000;
            }
        }

        /// <summary>
        /// Multiplier on quest rewards.
        /// </summary>
        public static float getDifficultyValue(GameDifficulty difficulty)
        {
            switch (difficulty)
            {
                case GameDifficulty.easy:
                    return 1.25f;
                case GameDifficulty.hard:
                    return 0.75f;
                default:
                    return 1f;
            }
        }
    }

    /// <summary>
    /// Level grows with the square root of experience: level n starts at 100 * n * n exp, so 0 exp
    /// is level 0, 100 is level 1 and 400 is level 2. The two methods are inverses of each other.
    /// </summary>
    public static class MetaGameValues
    {
        private const float expScale = 100f;

        public static float GetLevelFromExp(float exp)
        {
            return Mathf.Sqrt(exp / expScale);
        }

        public static float GetExpFromLevel(float level)
        {
            return level * level * expScale;
        }
    }

    public static class SettingsValues
    {
        private static Vector2[] supportedAspectRatios = new Vector2[]
        {
            new Vector2(1280, 720),
            new Vector2(1366, 768),
            new Vector2(1600, 900),
            new Vector2(1920, 1080),
            new Vector2(2560, 1440)
        };

        /// <summary>
        /// The resolutions offered in the settings, smallest first.
        /// </summary>
        public static Vector2[] getSupportedAspectRatios { get { return supportedAspectRatios; } }

        /// <summary>
        /// The resolution the UI is laid out for.
        /// </summary>
        public static Vector2 refAspectRatio { get { return new Vector2(1920, 1080); } }
    }

    /// <summary>
    /// Every method takes an upgrade level, where 0 means not bought.
    /// </summary>
    public static class TavernUpgrades
    {
        /// <summary>
        /// Two more character swipes per level.
        /// </summary>
        public static int BonusCharacterSwipesValue(int level)
        {
            return level * 2;
        }

        /// <summary>
        /// Price of the next upgrade when level upgrades are owned: 450, 900, 1350 (the quest swipe
        /// upgrade, one level only, shows its 450 on its button).
        /// </summary>
        public static int CommonUpgradeCost(int level)
        {
            return (level + 1) * 450;
        }

        /// <summary>
        /// Camp levels gained by the upgrade that reaches this level.
        /// </summary>
        public static int TavernLevelGain(int level)
        {
            return level * 3;
        }

        public static int BonusLevelsFromFriendUpgrade(int level)
        {
            return level * 2;
        }

        public static int BonusQuestSwipes(int level)
        {
            return level;
        }

        /// <summary>
        /// Super likes cost 10% less per level.
        /// </summary>
        public static float SuperLikeCostMulti(int level)
        {
            return 1f - level * 0.1f;
        }

        /// <summary>
        /// Bonus success gold rises by 25% per level.
        /// </summary>
        public static float BonusGoldFromBonusSuccessMulti(int level)
        {
            return 1f + level * 0.25f;
        }
    }
}
