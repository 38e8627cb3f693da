/*
 * Drives the game from the title screen into a seeded camp save, then checks the screen dump and
 * the saved XML after storage, trading, formation and buddy-collection actions. The file also
 * tests stat sums, equipment building and pricing, and level thresholds directly, without a run.
 * Seed writes the save, and Camp runs a command script that continues from the title and quits.
 * Saved and LastShow read the results. Each run uses its own data dir, so tests share no state.
 * Camp fails on any logged exception.
 */
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

public class StorageTests
{
    /// <summary>
    /// A data dir with a save at chapter 1 section 1 (its camp has the Storage, Trader, formation and
    /// buddy NPCs): 001 at level 6 with a weapon, 002 and 004 at low levels, 001 and 002 in the
    /// formation, three items in storage.
    /// </summary>
    private static string Seed(int cash, string extra = "")
    {
        // The cash and any extra XML are appended after the storage list, so callers can add
        // fields such as combat item level and carry count without repeating the rest of the save.
        return Play.DataDirWithSave("<m_chapterProgress>1</m_chapterProgress><m_sectionProgress>1</m_sectionProgress>"
            + "<m_lastPlayedSection>2</m_lastPlayedSection><m_characters>"
            + "<SaveCharacter><m_unitID>001</m_unitID><m_experience>1600</m_experience><m_weaponID>w00</m_weaponID><m_weaponAdditionID>wa1</m_weaponAdditionID></SaveCharacter>"
            + "<SaveCharacter><m_unitID>002</m_unitID><m_experience>150</m_experience></SaveCharacter>"
            + "<SaveCharacter><m_unitID>004</m_unitID></SaveCharacter></m_characters>"
            + "<m_formation><string>001</string><string>002</string></m_formation><m_storage>"
            + "<SaveEquipment><m_equipmentID>a05</m_equipmentID><m_additionID>aa2</m_additionID></SaveEquipment>"
            + "<SaveEquipment><m_equipmentID>w05</m_equipmentID><m_additionID /></SaveEquipment>"
            + "<SaveEquipment><m_equipmentID>t10</m_equipmentID><m_additionID>ta3</m_additionID></SaveEquipment>"
            + "</m_storage><m_cash>" + cash + "</m_cash>" + extra);
    }

    /// <summary>Starts from the title into the camp of the data dir's save, runs the commands, quits.</summary>
    private static string Camp(string dataDir, string commands)
    {
        // The waits let the title and then the camp finish loading before the next command.
        // Trailing "quit" ends the run, so callers must end each of their commands with a newline.
        string output = Play.Run("wait 10\nsend TitleObject OnContinueButton\nwait 8\n" + commands + "quit\n", dataDir);
        // Any exception logged during the run fails the test here, before its own assertions run.
        Assert.DoesNotContain("[exception]", output);
        return output;
    }

    private static string Saved(string dataDir)
    {
        return File.ReadAllText(Play.SaveFile(dataDir));
    }

    private static string LastShow(string output)
    {
        // Returns the text from the last show onward. If no show ran, LastIndexOf gives -1 and
        // Substring throws.
        return output.Substring(output.LastIndexOf("> show"));
    }

    [Fact]
    public void StorageComparesEquipsAndUnequipsAndSaves()
    {
        string dataDir = Seed(0);
        // NPC6 opens storage. The first command picks grid item 0, the armour a05, and equips it.
        // Selecting the weapon slot and pressing the function button unequips w00. Closing storage
        // and tapping NPC7 checks that the camp accepts taps again.
        string output = Camp(dataDir, "tap NPC6\nwait 4\nsend Grid0 OnGridButton\nwait 1\nshow\n"
            + "send ItemDialog OnFunctionButton\nwait 1\nsend WeaponSlot OnGridButton\nwait 1\nsend ItemDialog OnFunctionButton\nwait 1\nshow\n"
            + "send StorageBody OnCloseButton\nwait 1\ntap NPC7\nwait 3\nshow\n");

        // The armour's dialog, and its gain compared on the shown member (001, Lv6).
        Assert.Contains("title text=\"Chain Vest of Power\"", output);
        Assert.Contains("MStat1 text=\"MP:+20\"", output);
        Assert.Contains("lvText text=\"Lv6\"", output);
        // The defence label shows the member's current value and then the gain the armour would
        // add.
        Assert.Contains("def text=\"[333333]1[005C00]+5\"", output);
        // Equipped armour, unequipped weapon back in storage, and the camp unlocked after close.
        Assert.Matches(new Regex("ArmorSlot\\s+icon sprite=a05"), output);
        Assert.Matches(new Regex("WeaponSlot\\s+name text=\"\""), output);
        // With a05 taken out, storage holds w05 and t10, so the returned w00 is appended as the
        // third cell, Grid2.
        Assert.Matches(new Regex("Grid2\\s+icon sprite=w00"), output);
        Assert.Contains("BuddyCollectionBody(Clone)", output);

        string saved = Saved(dataDir);
        Assert.Contains("<m_armorID>a05</m_armorID>", saved);
        Assert.Contains("<m_weaponID />", saved);
        Assert.Contains("<m_equipmentID>w00</m_equipmentID>", saved);
        // The armour moved from storage onto the unit, so its storage entry must be gone from the
        // save.
        Assert.DoesNotContain("<m_equipmentID>a05</m_equipmentID>", saved);
    }

    [Fact]
    public void TradeBuysSellsAndRunsTheFoodShopFromCash()
    {
        string dataDir = Seed(2000, "<m_combatItemLevel>4</m_combatItemLevel><m_combatItemCarryCount>2</m_combatItemCarryCount>");
        // NPC2 opens the trader. The script buys grid item 0, switches to the sell tab and sells
        // grid item 0, then buys food and upgrades restore level from the food tab, confirming
        // with the right button.
        string output = Camp(dataDir, "tap NPC2\nwait 4\ntap NPCLineTrigger\nwait 2\nshow\nsend Grid0 OnGridButton\nwait 1\nsend ItemDialog OnFunctionButton\nwait 1\nshow\n"
            + "send TradeBody OnSellTab\nsend Grid0 OnGridButton\nwait 1\nsend ItemDialog OnFunctionButton\nwait 1\n"
            + "send TradeBody OnFoodTab\nsend FoodTrade OnBuyBtn\nsend FoodTrade OnUpgradeRestoreLevelBtn\nwait 1\nsend UpgradeConfirmDialog OnRightButton\nwait 1\nshow\n");

        // Goods for a Lv6 party are Lv5 items; the first one is bought at its shown price.
        Match good = new Regex("Grid0\\s+icon sprite=(\\w+)\\s+name text=\"[^\"]*\"\\s+price text=\"(\\d+)\"").Match(output);
        // Item ids end in their level, so "05" means the shop offers Lv5 goods for the Lv6 party.
        Assert.EndsWith("05", good.Groups[1].Value);
        int price = int.Parse(good.Groups[2].Value);
        // The cash label after the first show holds 2000 minus the parsed price, so this holds for
        // any price the shop picks.
        Assert.Contains("valueLabel text=\"" + (2000 - price) + "\"", output);
        Assert.Contains("<m_equipmentID>" + good.Groups[1].Value + "</m_equipmentID>", Saved(dataDir));

        // Sold the Lv5 Rare armour for 40, bought food for 40 (up to the carry cap 3), upgraded
        // restore from Lv4 to the top level for 1000.
        string last = LastShow(output);
        // 2000 - price + 40 from the sale - 40 for food - 1000 for the upgrade gives 1000 - price.
        Assert.Contains("valueLabel text=\"" + (1000 - price) + "\"", last);
        Assert.Contains("carryCount text=\"Own: 3/3\"", last);
        Assert.Contains("restoreLevel text=\"Restore: Lv5\"", last);
        // At the top restore level the upgrade control is gone. At the carry cap, the buy label is
        // gone too.
        Assert.DoesNotContain("RestoreUpgrade", last);
        Assert.DoesNotContain("Label text=\"Buy\"", last);
        // The sold item was the a05 armour from storage, so it must be absent from the saved
        // storage.
        Assert.DoesNotContain("<m_equipmentID>a05</m_equipmentID>", Saved(dataDir));
    }

    [Fact]
    public void TooLittleCashIsRefusedWithItsNotice()
    {
        string dataDir = Seed(0);
        // With zero cash, both the equipment purchase and the food purchase must be refused. The
        // show straight after the purchase attempt catches the notice before the wait lets it
        // fade.
        string output = Camp(dataDir, "tap NPC2\nwait 4\ntap NPCLineTrigger\nwait 2\nsend Grid0 OnGridButton\nwait 1\n"
            + "send ItemDialog OnFunctionButton\nshow\nwait 3\nsend TradeBody OnFoodTab\nsend FoodTrade OnBuyBtn\nshow\n");

        Assert.Contains("notifyText text=\"Not enough gold.\"", output);
        Assert.Contains("carryCount text=\"Own: 0/3\"", LastShow(output));
        Assert.Contains("valueLabel text=\"0\"", LastShow(output));
        // Storage still holds exactly the three seeded items, so the failed purchase added
        // nothing.
        Assert.Equal(3, Regex.Matches(Saved(dataDir), "<SaveEquipment>").Count);
    }

    [Fact]
    public void FormationChangesAreSavedAndSeenByTheMap()
    {
        string dataDir = Seed(0);
        // NPC1 opens the formation. Member button 2 adds 004, and button 1 removes 002 for the
        // first show. Pressing button 1 again re-adds 002. NPC0 then opens the map, and node M1/1
        // starts chapter 1 section 1.
        string output = Camp(dataDir, "tap NPC1\nwait 4\ntap NPCLineTrigger\nwait 2\n"
            + "send FormationBody OnMemberButton 2\nsend FormationBody OnMemberButton 1\nwait 1\nshow\nsend FormationBody OnMemberButton 1\n"
            + "send FormationBody OnCloseButton\nwait 1\ntap NPC0\nwait 4\ntap NPCLineTrigger\nwait 3\nsend M1/1 OnNodeBtn\nwait 4\n");

        Assert.Contains("Member1 text=\"Guide: Resting\"", output);
        Assert.Contains("Member2 text=\"Tactician: In formation\"", output);
        // Chapter 1 section 1 asks for three members: now there are, so the level starts.
        Assert.DoesNotContain("three members", output);
        Assert.Contains("[scene] Play", output);
        // The saved order 001, 004, 002 shows the re-added member placed after 004. Carriage
        // returns are stripped, so the check works with either line ending.
        Assert.Contains("<string>001</string>\n    <string>004</string>\n    <string>002</string>", Saved(dataDir).Replace("\r", ""));
    }

    [Fact]
    public void BuddyCollectionNamesTheCharactersMetAndCloses()
    {
        // Closing the collection and then tapping NPC6 proves the close unlocked the camp, because
        // storage opens in the last show.
        string output = Camp(Seed(0), "tap NPC7\nwait 3\nshow\nsend BuddyCollectionBody OnCloseButton\nwait 1\ntap NPC6\nwait 3\nshow\n");

        Assert.Contains("Buddy0 text=\"Hero\"", output);
        // Slot 2 corresponds to an unmet character, since the seed has no 003, so its name stays
        // hidden.
        Assert.Contains("Buddy2 text=\"???\"", output);
        Assert.Contains("Buddy3 text=\"Tactician\"", output);
        Assert.Contains("StorageBody(Clone)", LastShow(output));
        Assert.DoesNotContain("BuddyCollectionBody", LastShow(output));
    }

    [Fact]
    public void EquippedUnitStatsSumBaseGearAndAdditions()
    {
        UnitLevelData level = new UnitLevelData();
        Weapon weapon = new Weapon(new WeaponData { m_atk = 5, m_aSpd = 1.5f }, new WeaponAdditionData { m_dpsUp = 3, m_hpUp = 20, m_aSpdUpRate = 10 });
        Armor armor = new Armor(new ArmorData { m_def = 3 }, new ArmorAdditionData { m_defUp = 4, m_hpUp = 40, m_manaRecoverUpRate = 0.5f, m_stamRecoverUpRate = 2, m_moveSpeedUpRate = 5 });
        Trinket trinket = new Trinket(new TrinketData { m_atk = 3, m_def = 3 }, null);

        // Plain UnitData and UnitLevelData give the base values that the bare case below shows: 50
        // HP, 2 Atk, 1.0 ASpd.
        EquippedUnitStats stats = new EquippedUnitStats(new UnitData(), level, armor, weapon, trinket);
        // 110 = 50 base + 20 from the weapon addition + 40 from the armour addition.
        Assert.Equal(110, stats.MaxHP);
        Assert.True(stats.MaxHPUp);
        Assert.Equal(20, stats.MaxMP);
        Assert.False(stats.MaxMPUp);
        // 13 = 2 base + 5 weapon Atk + 3 trinket Atk + 3 from the weapon's dpsUp.
        Assert.Equal(13, stats.Atk);
        Assert.Equal(11, stats.Def);
        // 1.35 equals the weapon's 1.5 reduced by its 10 percent aSpdUpRate. The last argument is
        // the decimal precision for float comparison.
        Assert.Equal(1.35f, stats.ASpd, 4);
        Assert.Equal(0.015f, stats.ManaRecoverPercentRate, 5);
        Assert.Equal(12, stats.StamRecoverAmount);
        Assert.Equal(55f, stats.MoveSpeed);
        Assert.False(stats.LifeStealUp);

        EquippedUnitStats bare = new EquippedUnitStats(new UnitData(), level, null, null, null);
        Assert.Equal(50, bare.MaxHP);
        Assert.Equal(2, bare.Atk);
        Assert.Equal(1f, bare.ASpd);
        // With no gear, none of the "Up" flags are set, so they mark gear bonuses only.
        Assert.False(bare.AtkUp || bare.DefUp || bare.ASpdUp);
    }

    [Fact]
    public void EquipmentBuilderBuildsFromTheDataAndPricesFollowQuality()
    {
        // InRoot runs the body from a directory where the equipment data can be read, which
        // GetEquipment needs.
        Play.InRoot(() =>
        {
            Equipment plain = EquipmentBuilder.GetEquipment("a05");
            Assert.IsType<Armor>(plain);
            Assert.Equal(Equipment.EquipmentQuality.Normal, plain.Quality());
            Assert.Equal(100, plain.BuyValue());
            // Sell value is a tenth of buy value, both at Normal quality and at Epic (800 and 80).
            Assert.Equal(10, plain.SellValue());

            Weapon epic = (Weapon)EquipmentBuilder.GetEquipment("w05", Equipment.EquipmentQuality.Epic);
            Assert.Equal(Equipment.EquipmentQuality.Epic, epic.Quality());
            Assert.Equal(800, epic.BuyValue());
            Assert.Equal(80, epic.SellValue());

            // Random generation is run twenty times so that a Level10 id suffix and a
            // below-Legendary quality hold across several draws.
            for (int i = 0; i < 20; i++)
            {
                Equipment eq = EquipmentBuilder.GetEquipment(Equipment.EquipmentLevel.Level10);
                Assert.EndsWith("10", eq.EqID());
                Assert.True(eq.Quality() < Equipment.EquipmentQuality.Legendary);
            }
            // An unknown id returns null instead of throwing.
            Assert.Null(EquipmentBuilder.GetEquipment("none"));
        });
    }

    [Fact]
    public void LevelByExpBoundaries()
    {
        Assert.Equal(0, GameDef.CurrentLevelByExp(0));
        Assert.Equal(0, GameDef.CurrentLevelByExp(99));
        Assert.Equal(1, GameDef.CurrentLevelByExp(100));
        Assert.Equal(1, GameDef.CurrentLevelByExp(299));
        Assert.Equal(2, GameDef.CurrentLevelByExp(300));
        // The last exp point before the level-29 total still maps to 28, and a huge total maps to
        // 29, so 29 is the top level.
        Assert.Equal(28, GameDef.CurrentLevelByExp(GameDef.RequireTotalExpForLevel(29) - 1));
        Assert.Equal(29, GameDef.CurrentLevelByExp(1000000));
    }
}
