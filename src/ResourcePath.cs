/*
 * Holds the asset paths the game passes to Resources.Load, relative to a Resources folder and
 * without file extensions. Values ending in a slash are folders that callers join with a file or
 * object name, as Ekho does with SoundPath plus a clip name; the rest are complete paths used as
 * they are. The fields are public static and writable rather than const, so any code can change
 * where a later load looks.
 */
using System.IO;

/// <summary>
/// Define all the resource path
/// </summary>
public class ResourcePath
{
    /// <summary>
    /// Complete prefab path with no trailing slash, so it is passed to a load without joining.
    /// </summary>
    public static string GameWizPrefab = "Prefabs/Framework/_GameWiz";

    #region All resource path need in the song

    /// <summary>
    /// Sound root path
    /// </summary>
    public static string SoundPath = "Sounds/";

    /// <summary>
    /// Folder prefixes ending in a slash, so a file name is appended directly, for example
    /// "Data/Trivial/" plus a name.
    /// </summary>
    public static string TrivialDataPath    = "Data/Trivial/";
    public static string LocalizedDataPath = "Data/Localized/";

    /// <summary>
    /// Lines file name
    /// </summary>
    public static string LinesFileName = "Lines";
    /// <summary>
    /// Bare file names with no folder; a caller has to prefix them with a data folder before
    /// loading.
    /// </summary>
    public static string NPCLinesFileName = "NPCLines";

    /// <summary>
    /// Common Strings files name
    /// </summary>
    public static string[] LocalizedStringsFileName = new string[] { "GeneralStrings", "SkillStrings", "UnitStrings", "NPCStrings", "PlotSpeakerName", "EquipmentStrings", "AdditionStrings", "FormationStrings", "TutorialStrings", "AchievementStrings", "PlotTitleStrings", "ArenaLineStrings" };

    #endregion

    #region Nonlocalized XML data path

    /// <summary>
    /// Plot Collection
    /// </summary>
    public static string PlotCollectionXMLFile = "Data/Nonlocalized/Plot/PlotCollection";

    /// <summary>
    /// Plot xml directory
    /// </summary>
    public static string PlotXMLDir = "Data/Nonlocalized/Plot/";

    /// <summary>
    /// NPC Collection
    /// </summary>
    public static string NPCCollectionXMLFile = "Data/Nonlocalized/NPC/NPCCollection";
    /// <summary>
    /// Shares the NPC folder with the collection file above but names a separate file.
    /// </summary>
    public static string NPCXMLFile = "Data/Nonlocalized/NPC/NPC";

    /// <summary>
    /// Stage Collection
    /// </summary>
    public static string StageCollectionXMLFile = "Data/Nonlocalized/Stage/Stage";

    /// <summary>
    /// Complete path; the folder and file share the UnitData name.
    /// </summary>
    public static string UnitDataCollectionXMLFile = "Data/Nonlocalized/UnitData/UnitData";

    /// <summary>
    /// Skill Data
    /// </summary>
    public static string SkillXMLFile = "Data/Nonlocalized/SkillData/SkillData";
    /// <summary>
    /// Complete paths; skill-specific data sits in the SkillData folder while effect-specific data
    /// has its own EffectData folder.
    /// </summary>
    public static string SkillSpXMLFile = "Data/Nonlocalized/SkillData/SkillSpecific";
    public static string EffectSpXMLFile = "Data/Nonlocalized/EffectData/EffectSpecific";

    /// <summary>
    /// Chapter Data
    /// </summary>
    public static string ChapterXMLFile = "Data/Nonlocalized/ChapterData/ChapterData";

    /// <summary>
    /// Sound Specifics
    /// </summary>
    public static string SoundSpXMLFile = "Data/Nonlocalized/MiscData/SoundSpecific";

    /// <summary>
    /// Localized String XML File
    /// </summary>
    public static string LocalizedStringDataXMLFile = "Data/Nonlocalized/LocalizedStringData/LocalizedStringData";

    /// <summary>
    /// Gear
    /// </summary>
    public static string EquipmentXMLFile = "Data/Nonlocalized/Equipment/EquipmentCollection";
    /// <summary>
    /// Both gear files share the Equipment folder.
    /// </summary>
    public static string AdditionXMLFile = "Data/Nonlocalized/Equipment/AdditionCollection";
    #endregion
    
    #region Prefabs path

    /// <summary>
    /// Folders ending in a slash, joined with a prefab name before loading.
    /// </summary>
    public static string CharacterAniSpritePath = "Prefabs/Characters/";
    public static string CharacterEmoAniSpritePath = "Prefabs/CharacterEmotions/";
    public static string NPCAniSpritePath = "Prefabs/NPCs/";
    /// <summary>
    /// Unlike the three folders above, this is one complete prefab path.
    /// </summary>
    public static string CharacterShadowSprite = "Prefabs/Misc/CharacterShadow";

    // Prefabs for arena pop ups
    public static string HitNumObject = "Prefabs/Arena/HitNumObjectN";
    /// <summary>
    /// Complete prefab paths in the Arena folder, loaded as they are.
    /// </summary>
    public static string HealNumObject = "Prefabs/Arena/HealNumObjectN";
    public static string HPBarObject = "Prefabs/Arena/HPBarObject";
    public static string CastBarObject = "Prefabs/Arena/CastBarObject";
    public static string MissionFailedObject = "Prefabs/Arena/MissionFailed";
    public static string LootEqObject = "Prefabs/Arena/LootEq";
    /// <summary>
    /// Folders ending in a slash among the complete paths, so these two need a name appended.
    /// </summary>
    public static string EyeObjectPath = "Prefabs/Arena/TeamEye/";
    public static string LootCoinPath = "Prefabs/Coin/";
    /// <summary>
    /// Four names, indices 0 to 3, each joined to LootCoinPath; index 2 gives
    /// "Prefabs/Coin/MidSilver".
    /// </summary>
    public static string[] LootCoinObjectNames = new string[] { "SmallCopper", "MidCopper", "MidSilver", "MidGold" };
    public static string TutorialObject = "Prefabs/Tutorials/Tutorial";
    public static string LootExpObject = "Prefabs/Arena/LootExp";

    // Object for Popup message
    public static string SharePrefabPath = "Prefabs/Shared/";
    /// <summary>
    /// Names without a folder; GameWiz joins LoadingObjectName to SharePrefabPath to load
    /// "Prefabs/Shared/LoadingObject", and the other names here are grouped under that same folder
    /// field.
    /// </summary>
    public static string LineBubbleObjectName = "LineBubble";
    public static string ChapterTitleObjectName = "ChapterTitleObject";
    public static string LoadingObjectName = "LoadingObject";
    public static string TargetGroundObjectName = "TargetGround";
    public static string TargetNPCObjectName = "TargetNPC";
    public static string TargetEnemyObjectName = "TargetEnemy";
    public static string SkillInfoDialogObjectName = "SkillInfoDialog";
    public static string UpgradeConfirmDialogObjectName = "UpgradeConfirmDialog";
    public static string AchievementDialogObjectName = "AchievementDialog";
    public static string DonateDialogObjectName = "DonateDialog";

    // Do not remove. It's used for defaults
    public static string SystemDefPrefabPath = "Prefabs/SystemDef/";
    /// <summary>
    /// Object names grouped under SystemDefPrefabPath, which ends in a slash for joining.
    /// </summary>
    public static string TimeAmbientColorDefObjectName = "TimeAmbientColorDef";
    public static string DropRateDefObjectName = "DropRateDef";
    public static string AchievementsDefObjectName = "AchievementsDef";

    // Formation
    public static string TeamFormationBodyObject = "Prefabs/Formation/FormationBody";

    // Storage Body
    public static string StorageBodyObject = "Prefabs/Storage/StorageBody";

    /// <summary>
    /// Item Dialog
    /// </summary>
    public static string ItemDialogObject = "Prefabs/Shared/ItemDialog";
    /// <summary>
    /// Complete path in the Shared folder, unlike the bare names above that need SharePrefabPath.
    /// </summary>
    public static string ItemDialogTomeObject = "Prefabs/Shared/ItemDialog_Tome";

    /// <summary>
    /// Complete prefab path, used without joining.
    /// </summary>
    public static string TradeBodyObject = "Prefabs/Trade/TradeBody";

    /// <summary>
    /// buddy collection
    /// </summary>
    public static string BuddyCollectionBodyObject = "Prefabs/BuddyCollection/BuddyCollectionBody";

    /// <summary>
    /// Bulletin Board
    /// </summary>
    public static string BulletinBoardBodyObject = "Prefabs/BulletinBoard/BulletinBoardBody";

    /// <summary>
    /// Complete prefab path, used without joining.
    /// </summary>
    public static string JukeboxBodyObject = "Prefabs/Jukebox/JukeboxBody";

    /// <summary>
    /// Complete prefab path, used without joining.
    /// </summary>
    public static string MapBodyObject = "Prefabs/Maps/MapBody";

    /// <summary>
    /// Projectile path
    /// </summary>
    public static string ProjectilePath = "Prefabs/Projectiles/";

    /// <summary>
    /// Particle path
    /// </summary>
    public static string ParticlePath = "Prefabs/ArenaParticals/";

    /// <summary>
    /// Weather particle path
    /// </summary>
    public static string WeatherParticlePath = "Prefabs/WeatherParticle/";

    /// <summary>
    /// Also animation path
    /// </summary>
    public static string AnimationPath = "Animations/";

    /// <summary>
    /// Skill Visual Path
    /// </summary>
    public static string SkillVisualPrefabPath = "Prefabs/SkillVisual/";

    /// <summary>
    /// Complete path in the MiscData folder, beside SoundSpXMLFile.
    /// </summary>
    public static string TestWP8StoreXML = "Data/Nonlocalized/MiscData/TestWP8Store";
    #endregion

    /// <summary>
    /// Folder ending in a slash, joined with a font name before loading.
    /// </summary>
    public static string TrueTypeFontPath = "TrueTypeFonts/";
}
