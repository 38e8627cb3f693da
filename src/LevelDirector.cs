using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Runs one battle level. The party from the save's formation stands at the left, its front member at
/// x = -100; the stage and the section's enemies scroll towards it until the nearest enemy is in the
/// front member's reach. Then every party member hits that enemy, and every enemy in reach hits the
/// front member, each at its own attack interval (UnitLevelData.m_aSpd seconds) for its attack minus
/// the defender's defence, at least 1. Defeated enemies drop coins, experience and sometimes equipment
/// on the ground layer, which the party picks up by walking over them. The level is won when every
/// enemy is down and lost when the whole party is. Party members fight with the max HP, attack,
/// defence and attack interval their saved items give them, as the storage shows (EquippedUnitStats).
/// </summary>
public class LevelDirector : MonoBehaviour
{
    public delegate void LevelFinishDelegate(bool win);

    public Stage m_stage;
    /// <summary>
    /// Parent of the unit objects; it sits where the stage layers do, so loot dropped at an enemy's x
    /// lies under it.
    /// </summary>
    public Transform m_unitRoot;
    public UICombatItemButton m_combatItemButton;
    public DropRateDef m_dropRateDef;

    /// <summary>
    /// Stage units a second the party walks while nothing is in reach.
    /// </summary>
    public float m_walkSpeed = 120.0f;
    public float m_memberSpacing = 40.0f;
    public float m_enemySpacing = 150.0f;
    public float m_firstEnemyX = 200.0f;
    public int m_expPerEnemyLevel = 10;

    private class Fighter
    {
        public GameObject m_object;
        public UnitData m_unitData;
        public UnitLevelData m_stats;
        public int m_level;
        public int m_hp;
        public float m_coolDown;
        public UILabel m_hpBar;
        public SaveCharacter m_character;
    }

    private const float PARTY_FRONT_X = -100.0f;

    private LevelFinishDelegate m_levelFinishDelegate;

    private ChapterCollection.LineType m_lineType;
    private SectionData m_sectionData;
    private int m_chapter;
    private int m_section;
    private SectionData.Mode m_mode;
    private SaveTrunk m_st;

    private List<Fighter> m_party = new List<Fighter>();
    private List<Fighter> m_enemies = new List<Fighter>();

    private bool m_fighting = false;
    private float m_fightTime = 0.0f;

    private int m_cash = 0;
    private int m_exp = 0;
    private List<Equipment> m_loots = new List<Equipment>();

    public void SetLevelFinishDelegate(LevelDirector.LevelFinishDelegate levelFinishDelegate)
    {
        m_levelFinishDelegate = levelFinishDelegate;
    }

    /// <summary>
    /// Steps the fight; it does nothing before StartFight and after the level is finished.
    /// </summary>
    public void Run(float deltaTime)
    {
        if (!m_fighting)
        {
            return;
        }

        m_fightTime += deltaTime;

        Fighter front = FirstAlive(m_party);
        Fighter target = FirstAlive(m_enemies);
        float gap = X(target) - X(front);
        if (gap > front.m_stats.m_rng)
        {
            float offset = -System.Math.Min(m_walkSpeed * deltaTime, gap - front.m_stats.m_rng);
            m_stage.ShiftOffset(offset);
            foreach (Fighter enemy in m_enemies)
            {
                enemy.m_object.transform.localPosition = new Vector3(X(enemy) + offset, 0, 0);
            }
        }
        else
        {
            foreach (Fighter member in m_party)
            {
                Attack(member, target, deltaTime);
            }
        }

        foreach (Fighter enemy in m_enemies)
        {
            if (X(enemy) - X(front) <= enemy.m_stats.m_rng)
            {
                Attack(enemy, front, deltaTime);
            }
        }

        if (FirstAlive(m_enemies) == null)
        {
            Win();
        }
        else if (FirstAlive(m_party) == null)
        {
            Lose();
        }
    }

    /// <summary>
    /// Sets the stage and lines up the party (formation order, levels from experience, saved items)
    /// and the section's enemies (at the section level).
    /// </summary>
    public void Preload(ChapterCollection.LineType lineType, SectionData sectionData, int chapter, int section, SectionData.Mode mode)
    {
        m_lineType = lineType;
        m_sectionData = sectionData;
        m_chapter = chapter;
        m_section = section;
        m_mode = mode;
        m_st = SLWiz.GetSave();

        m_stage.SetStage(sectionData.m_stageID);

        for (int i = 0; i < m_st.m_formation.Count; i++)
        {
            SaveCharacter character = m_st.m_characters.Find(c => c.m_unitID == m_st.m_formation[i]);
            Fighter member = Spawn(character.m_unitID, GameDef.CurrentLevelByExp(character.m_experience) + 1,
                PARTY_FRONT_X - m_memberSpacing * i, m_st.m_showPlayerHeadHealthbarInBattle);
            member.m_character = character;
            member.m_stats = EquippedStats(member, character);
            SetHP(member, member.m_stats.m_maxHP);
            m_party.Add(member);
        }

        for (int i = 0; i < sectionData.m_enemies.Length; i++)
        {
            m_enemies.Add(Spawn(sectionData.m_enemies[i], sectionData.m_sectionLevel, m_firstEnemyX + m_enemySpacing * i, true));
        }

        if (m_st.CombatItemCarryCount() > 0)
        {
            m_combatItemButton.SetCombatItem(new CombatItem(this));
            m_combatItemButton.SetItemCount(m_st.CombatItemCarryCount());
        }
        else
        {
            m_combatItemButton.Drop();
        }
    }

    /// <summary>
    /// The tutorial level (main 0-1) first shows tutorial prompt 0; prompt 1, which follows it, starts
    /// the fight when it ends. Once the prompt has been seen, the fight starts at once.
    /// </summary>
    public void Play()
    {
        if (m_lineType == ChapterCollection.LineType.Main && m_chapter == 0 && m_section == 1 && TutoHelper.CheckAndRunTutorial(0))
        {
            return;
        }

        StartFight();
    }

    public void StartFight()
    {
        m_fighting = true;
        Debug.Log("Fight: " + m_lineType.ToString() + " " + m_chapter + "-" + m_section + ", " + m_party.Count + " members against " + m_enemies.Count + " enemies");
    }

    /// <summary>
    /// Called through CombatItem.Cast by the food button: one food restores 20% of every living
    /// member's max HP at food (combat item) level 1 and 10% more a level, and is taken from the
    /// save at once.
    /// </summary>
    public void UseCombatItem()
    {
        if (m_fighting)
        {
            m_st.m_combatItemCarryCount--;
            SLWiz.Save();

            float rate = 0.1f * (m_st.CombatItemLevel() + 1);
            foreach (Fighter member in m_party)
            {
                if (member.m_hp > 0)
                {
                    SetHP(member, System.Math.Min(member.m_stats.m_maxHP, member.m_hp + (int)(member.m_stats.m_maxHP * rate)));
                }
            }

            m_combatItemButton.SetItemCount(m_st.m_combatItemCarryCount);
            if (m_st.m_combatItemCarryCount == 0)
            {
                m_combatItemButton.Drop();
            }
        }
    }

    public void CollectCash(int value)
    {
        m_cash += value;
    }

    public void CollectExp(int value)
    {
        m_exp += value;
    }

    public void CollectEquipment(Equipment equipment)
    {
        m_loots.Add(equipment);
    }

    private Fighter Spawn(string unitID, int level, float x, bool showHPBar)
    {
        Fighter fighter = new Fighter();
        fighter.m_unitData = Hermes.GetUnitData(unitID);
        fighter.m_level = level;
        fighter.m_stats = fighter.m_unitData.m_unitLevelDataList[level - 1];

        fighter.m_object = Instantiate(Resources.Load(ResourcePath.CharacterAniSpritePath + fighter.m_unitData.m_characterID)) as GameObject;
        fighter.m_object.name = unitID;
        fighter.m_object.transform.parent = m_unitRoot;
        fighter.m_object.transform.localPosition = new Vector3(x, 0, 0);

        if (showHPBar)
        {
            GameObject hpBar = Instantiate(Resources.Load(ResourcePath.HPBarObject)) as GameObject;
            hpBar.transform.parent = fighter.m_object.transform;
            hpBar.transform.localPosition = new Vector3(0, fighter.m_unitData.m_unitHeight, 0);
            fighter.m_hpBar = hpBar.GetComponent<UILabel>();
        }

        SetHP(fighter, fighter.m_stats.m_maxHP);
        return fighter;
    }

    /// <summary>
    /// The level row with max HP, attack, defence and attack interval of EquippedUnitStats built from
    /// the character's saved items (an empty ID is an empty slot).
    /// </summary>
    private static UnitLevelData EquippedStats(Fighter fighter, SaveCharacter character)
    {
        Weapon weapon = string.IsNullOrEmpty(character.WeaponID()) ? null : new Weapon(Hermes.GetWeaponData(character.WeaponID()), Hermes.GetWeaponAdditionData(character.WeaponAdditionID()));
        Armor armor = string.IsNullOrEmpty(character.ArmorID()) ? null : new Armor(Hermes.GetArmorData(character.ArmorID()), Hermes.GetArmorAdditionData(character.ArmorAdditionID()));
        Trinket trinket = string.IsNullOrEmpty(character.TrinketID()) ? null : new Trinket(Hermes.GetTrinketData(character.TrinketID()), Hermes.GetTrinketAdditionData(character.TrinketAdditionID()));
        EquippedUnitStats stats = new EquippedUnitStats(fighter.m_unitData, fighter.m_stats, armor, weapon, trinket);
        return new UnitLevelData { m_level = fighter.m_level, m_rng = fighter.m_stats.m_rng, m_maxHP = stats.MaxHP, m_atk = stats.Atk, m_def = stats.Def, m_aSpd = stats.ASpd };
    }

    private void SetHP(Fighter fighter, int hp)
    {
        fighter.m_hp = hp;
        if (fighter.m_hpBar != null)
        {
            fighter.m_hpBar.text = hp + "/" + fighter.m_stats.m_maxHP;
        }
    }

    private static float X(Fighter fighter)
    {
        return fighter.m_object.transform.localPosition.x;
    }

    private static Fighter FirstAlive(List<Fighter> fighters)
    {
        return fighters.Find(f => f.m_hp > 0);
    }

    private void Attack(Fighter attacker, Fighter defender, float deltaTime)
    {
        if (attacker.m_hp <= 0 || defender.m_hp <= 0)
        {
            return;
        }

        attacker.m_coolDown -= deltaTime;
        if (attacker.m_coolDown > 0)
        {
            return;
        }
        attacker.m_coolDown = attacker.m_stats.m_aSpd;

        SetHP(defender, System.Math.Max(0, defender.m_hp - System.Math.Max(1, attacker.m_stats.m_atk - defender.m_stats.m_def)));
        if (defender.m_hp == 0)
        {
            defender.m_object.SetActive(false);
            Ekho.PlaySound(defender.m_unitData.m_deathSoundEffect);
            if (m_enemies.Contains(defender))
            {
                DropLoot(defender);
                TheStar.ExecuteRandomSlowMotion();
            }
        }
    }

    /// <summary>
    /// Coin value and drop rates come from DropRateDef by the enemy's level; experience is
    /// m_expPerEnemyLevel a level. A unit marked to drop surely always drops its coin and equipment.
    /// </summary>
    private void DropLoot(Fighter enemy)
    {
        StageLayer layer = m_stage.m_layer02_B;
        int levelIndex = enemy.m_level - 1;

        if (enemy.m_unitData.m_definitelyDrop || Util.RandomBool(m_dropRateDef.GeneralCoinDropRate))
        {
            int value = Random.Range(m_dropRateDef.GeneralCoinDropMinValue[levelIndex], m_dropRateDef.GeneralCoinDropMaxValue[levelIndex] + 1);
            int coinIndex = (value <= 3) ? 0 : (value <= 10) ? 1 : (value <= 25) ? 2 : 3;
            DropObject(ResourcePath.LootCoinPath + ResourcePath.LootCoinObjectNames[coinIndex], layer, X(enemy)).GetComponent<Coin>().Drop(layer, this, value);
        }

        DropObject(ResourcePath.LootExpObject, layer, X(enemy)).GetComponent<LootExp>().Drop(layer, this, m_expPerEnemyLevel * enemy.m_level);

        if (enemy.m_unitData.m_definitelyDrop || Util.RandomBool(m_dropRateDef.GeneralEqDropRate))
        {
            DropObject(ResourcePath.LootEqObject, layer, X(enemy)).GetComponent<LootEq>().Drop(layer, this,
                EquipmentBuilder.GetEquipment((Equipment.EquipmentLevel)(enemy.m_level / 5)));
        }
    }

    private GameObject DropObject(string path, StageLayer layer, float x)
    {
        GameObject loot = Instantiate(Resources.Load(path)) as GameObject;
        loot.transform.parent = layer.transform;
        loot.transform.localPosition = new Vector3(x, 0, 0);
        return loot;
    }

    /// <summary>
    /// Loot still on the ground is picked up, then the clear is written: the record when it is the
    /// first or scores better (this fight has no hand-steered units, so their count is 0), the progress when this was
    /// the newest section, the last played section, cash, experience for every member and the
    /// equipment for the storage.
    /// </summary>
    private void Win()
    {
        m_fighting = false;
        m_stage.m_layer02_B.TriggerAllLoots();

        int time = (int)System.Math.Ceiling(m_fightTime);
        int standardTime = m_sectionData.AdvanceStandardClearTime();
        SaveRecord record = m_st.GetRecord(m_lineType, m_chapter, m_section - 1);
        if (record.m_recordTime == 0 || RecordHelper.CalculateScore(time, 0, standardTime) > RecordHelper.CalculateScore(record, standardTime))
        {
            record.m_recordTime = time;
            record.m_recordManualUnitCount = 0;
        }

        AdvanceProgress();
        m_st.m_lastPlayedLineType = m_lineType;
        m_st.m_lastPlayedChapter = m_chapter;
        m_st.m_lastPlayedSection = m_section;

        m_st.m_cash += m_cash;
        foreach (Fighter member in m_party)
        {
            member.m_character.m_experience += m_exp;
        }
        foreach (Equipment equipment in m_loots)
        {
            m_st.AddEquipmentToStorage(equipment.EqID(), equipment.AdditionID());
        }
        SLWiz.Save();

        Debug.Log("Level clear: " + time + " s, cash +" + m_cash + ", exp +" + m_exp + ", equipment +" + m_loots.Count);
        m_levelFinishDelegate(true);
    }

    /// <summary>
    /// Clearing the newest section opens the next one; past a chapter's last section (the first
    /// with no section data) the next chapter's section 1. Sub lines count sections only.
    /// </summary>
    private void AdvanceProgress()
    {
        bool advance = m_mode != SectionData.Mode.Normal;
        if (m_lineType == ChapterCollection.LineType.Main)
        {
            if (advance && m_st.m_advanceChapterProgress == m_chapter && m_st.m_advanceSectionProgress == m_section)
            {
                NextSection(ref m_st.m_advanceChapterProgress, ref m_st.m_advanceSectionProgress);
            }
            else if (!advance && m_st.IsNewestNormalProgress(m_lineType, m_chapter, m_section))
            {
                NextSection(ref m_st.m_chapterProgress, ref m_st.m_sectionProgress);
            }
        }
        else
        {
            int[] progress = advance ? m_st.m_advanceSubLineProgress : m_st.m_subLineProgress;
            if (progress[m_chapter] == m_section)
            {
                progress[m_chapter]++;
            }
        }
    }

    private void NextSection(ref int chapter, ref int section)
    {
        if (Hermes.GetSectionData(ChapterCollection.LineType.Main, chapter, section + 1) != null)
        {
            section++;
        }
        else
        {
            chapter++;
            section = 1;
        }
    }

    private void Lose()
    {
        m_fighting = false;

        GameObject missionFailed = Instantiate(Resources.Load(ResourcePath.MissionFailedObject)) as GameObject;
        missionFailed.transform.parent = Camera.main.transform;
        missionFailed.transform.localPosition = new Vector3(0, 0, 500);
        missionFailed.GetComponent<MissionFailed>().Play(OnMissionFailedContinue);
    }

    private void OnMissionFailedContinue()
    {
        m_levelFinishDelegate(false);
    }
}
