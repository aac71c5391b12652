/*
 * Holds shared game settings, the enum vocabulary used across the game for states, types and
 * categories, and AdventuresData, a bundle describing one adventure task that is read only through
 * getter methods. Enum members have no explicit values, so each one's integer is its position
 * starting at 0. Reordering or inserting members changes those integers.
 */
using UnityEngine;


public static class Constants  {
    /// <summary>
    /// A compile-time constant, so any code testing it is fixed at build time; changing it needs a
    /// rebuild rather than a runtime assignment.
    /// </summary>
    public const bool hideSavers = false;
    /// <summary>
    /// Unlike hideSavers, this is a mutable static: one value shared by every reader for the whole
    /// run.
    /// </summary>
    public static bool canAttack = true;

    public enum AdventuresPanelType
    {
		kAdventuresPanelStart,
        kAdventuresPanelFailed,
        kAdventuresPanelCompleted
    };

    public enum BossCategory
    {
        kBossNormal,
        kBossSuper
    };

    public enum BookType
    {
        kBookLightning,
        kBookLight,
        kBookNature,
        kBookEarth
    };

    public enum CameraState
	{
		kCameraStarting,
		kCameraBack,
		kCameraTop,
		kCameraRotating
	};

    /// <summary>
    /// Members line up with EnemyType by value: kBossSpider and kEnemySpider are both 1, up to
    /// kBossAnt and kEnemyAnt at 7, while EnemyType adds kEnemyClan at 8.
    /// </summary>
    public enum EnemyBossType
    {
        kBossNone,
        kBossSpider,
        kBossLadyBug,
        kBossBee,
        kBossMantis,
        kBossRhinoBeetle,
        kBossScorpion,
        kBossAnt
    };

    public enum EnemyState
    {
        kEnemyFree,
        kEnemyIdle,
        kEnemyRunning,
        kEnemyDead,
        kEnemyChangingDirection,
        kEnemyAttacking,
        kEnemeyChangingForcedDirection
    };

    public enum EnemyTriggerType
    {
        kEnemyTriggerSmall,
        kEnemyTriggerBig
    };

    public enum EnemyType
    {
        kEnemyNone,
        kEnemySpider,
        kEnemyLadyBug,
        kEnemyBee,
        kEnemyMantis,
        kEnemyRhinoBeetle,
        kEnemyScorpion,
        kEnemyAnt,
        kEnemyClan
    };


    public enum ExtraType
    {
        kExtraNone,
        kExtraMate,
        kExtraSpecialLion,
        kExtraBabyPteranodon,
        kExtraBabyFireAnt,
        /// <summary>
        /// Placed last, its value 5 equals the count of members before it, kExtraNone included, so
        /// any new extra must go above it to keep that true.
        /// </summary>
        kExtraCount
    };

    public enum FamilyMemberState
    {
        kFamilyMemberIdle,
        kFamilyMemberRunning,
        kFamilyMemberDead,
        kFamilyMemberAttacking,
        kFamilyMemberRunningBack,
        kFamilyMemberFree,
        kFamilyMemberChangingDirection
    };

	public enum GameState
	{
		kGameStateNotStarted,
		kGameStateStarted,
		kGameStatePaused,
		kGameStateEnded,
        kGameStateWaiting
    };
	
	public enum GameType
	{
		kGameTypeNormal,
		kGameTypeAdventures,
        kGameTypeBattles
	};

    public enum HelpState
    {
        kHelpNoFamily,
        kHelpNoEnemy,
        kHelpOn
    };

    public enum LogOwner
	{
		kOwnerNone,
		kOwnerPlayer,
        kOwnerPlayerMate
	};

    public enum PlayerState
    {
        kPlayerIdle,
        kPlayerWalking,
        kPlayerRunning,
        kPlayerJumpingUp,
        kPlayerJumpingDown,
        kPlayerAttacking,
        kPlayerTakingDamage,
        kPlayerDead
    };

    public enum Quality
    {
        kQualityHigh,
        kQualityMedium,
        kQualityLow
    };

    /// <summary>
    /// A struct holding two arrays, so copying it copies only the array references. Copies share
    /// the same arrays the constructor received, and KillCount and TargetType hand out those same
    /// arrays.
    /// </summary>
    public struct AdventuresData
    {
		private string heading;
		private string description;
        private EnemyType[] targetType;
		private int[] killCount;
		private int bonusValue;
        private ExtraType extraType;
        private int extraCount;

        /// <summary>
        /// Parameters come in a different order from the fields: killCount and bonusValue precede
        /// targetType.
        /// </summary>
        public AdventuresData(string heading, string description, int[] killCount, int bonusValue, EnemyType[] targetType, ExtraType extraType, int extraCount)
		{
			this.heading = heading;
			this.description = description;
			this.killCount = killCount;
			this.bonusValue = bonusValue;
            this.targetType = targetType;
            this.extraType = extraType;
            this.extraCount = extraCount;
        }

        public string Heading()
		{
			return heading;
		}

		public string Description()
		{
			return description;
		}

		public int[] KillCount()
		{
			return killCount;
		}

		public int BonusValue()
		{
			return bonusValue;
		}

        public EnemyType[] TargetType()
        {
			return targetType;
        }

        public ExtraType Extra()
        {
			return extraType;
        }

        public int ExtraCount()
        {
			return extraCount;
        }
	};
}
