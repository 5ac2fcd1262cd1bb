using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class data : MonoBehaviour
{

    /// <summary>
    /// Item table built in Start. An item's id is its index, so equipSlot and inventorySlot store
    /// indices into this list, and id 0 stands for an empty slot.
    /// </summary>
    public List<itemclass> it;
    /// <summary>
    /// Monster table built in Start. Index 0 is a blank entry that GetMonster never picks, because
    /// its search starts at 1.
    /// </summary>
    public List<monsterclass> m;
    /// <summary>
    /// Item pictures loaded in Start, index-aligned with it, so entry i is the picture for item id
    /// i.
    /// </summary>
    public List<Texture2D> itemArtTexture;
    /// <summary>
    /// Name parts combined by NameGenerator. nameMiddle entries carry their own spaces and
    /// punctuation, so the three-part pattern joins pieces with no added separator.
    /// </summary>
    public List<string> nameFirst;
    public List<string> nameMiddle;
    public List<string> nameLast;
    /// <summary>
    /// Fixed array of 999 dungeon names filled in Start. Its length also caps dungeonMax in Unlock
    /// at 998, the last valid index.
    /// </summary>
    public string[] dungeonName = new string[999];
    /// <summary>
    /// Word lists read only while Start fills dungeonName, though their sizes also set the seed
    /// used for that.
    /// </summary>
    public List<string> dungeonFirst;
    public List<string> dungeonMiddle;
    public List<string> dungeonLast;
    /// <summary>
    /// Character-creation values written by StatRoll and NameGenerator. GenerateInventory,
    /// NameUpdate and StatRoll read the class and race from these ...Temp fields rather than from
    /// characterClass and characterRace.
    /// </summary>
    public int characterGenderTemp;
    public int characterRaceTemp;
    public int characterClassTemp;
    public string characterNameTemp;
    public int characterStrengthTemp;
    public int characterDexterityTemp;
    public int characterEnduranceTemp;
    public int characterIntelligenceTemp;
    public int characterWisdomTemp;
    public int characterCharismaTemp;
    public string characterArtTemp;
    /// <summary>
    /// Display text of the starting gear for the chosen class, set by NameUpdate and
    /// GenerateInventory. It is not used when items are actually granted.
    /// </summary>
    public string startingInventory;
    /// <summary>
    /// Set to true by Unlock when a new dungeon opens; nothing in this class sets it back.
    /// </summary>
    public bool dungeonUnlocked;
    /// <summary>
    /// Attack value computed by CharacterUpdate. It starts at 20, or lower for high strength, and
    /// each equipped item's thac0 is subtracted, so a lower number is better.
    /// </summary>
    public int characterAttack;
    /// <summary>
    /// Defense computed by CharacterUpdate: 10 minus the dexterity adjustment minus each equipped
    /// item's ac, so a lower number is better.
    /// </summary>
    public int characterDefense;
    /// <summary>
    /// Main-hand damage range, taken from the item in equipSlot[5] plus the strength bonus.
    /// </summary>
    public int characterDamageMin;
    public int characterDamageMax;
    /// <summary>
    /// Off-hand damage range, taken from the item in equipSlot[4] plus the strength bonus.
    /// </summary>
    public int characterDamageMinL;
    public int characterDamageMaxL;
    /// <summary>
    /// Raised only by LevelUp here and saved under "characterLevel".
    /// </summary>
    public int characterLevel;
    /// <summary>
    /// XP total at which AddXp calls LevelUp. LevelUp sets it to the new level times 500.
    /// </summary>
    public int characterXPNextLevel;
    /// <summary>
    /// Highest unlocked dungeon index, raised one at a time by Unlock and saved under "dungeonMax".
    /// </summary>
    public int dungeonMax;
    /// <summary>
    /// Index of the dungeon being played; Unlock compares it with dungeonMax.
    /// </summary>
    public int dungeonID;
    /// <summary>
    /// Current level within the dungeon. Unlock, GetMonster and the leaderboard score all read it.
    /// </summary>
    public int levelID;
    /// <summary>
    /// Only loaded and seeded in Start within this class; stored as an int so it goes through
    /// SetInt.
    /// </summary>
    public int characterIsReady;
    public int characterGender;
    public int characterRace;
    public int characterClass;
    /// <summary>
    /// Race and class display text, used in hall-of-fame entries and filled by NameUpdate, StatRoll
    /// and GenerateInventory.
    /// </summary>
    public string cRaceTx;
    public string cClassTx;
    public string characterName;
    public int characterStrength;
    public int characterDexterity;
    public int characterEndurance;
    public int characterIntelligence;
    public int characterWisdom;
    public int characterCharisma;
    public string characterArt;
    public int characterXP;
    public int characterHealthMax;
    /// <summary>
    /// Current health; LevelUp refills it to characterHealthMax.
    /// </summary>
    public int characterHealth;
    /// <summary>
    /// Top five XP scores, highest first, with 0 marking an empty place. hallOfFameSt holds the
    /// matching "name, race class (Lv n)" text at the same index, and the two arrays must be
    /// shifted together.
    /// </summary>
    public int[] hallOfFame = new int[5];
    public string[] hallOfFameSt = new string[5];
    /// <summary>
    /// Equipped item ids by slot: 0 helmet, 1 armor, 2 cloak, 3 necklace, 4 off hand (symbol,
    /// spellbook, shield or second weapon), 5 main weapon or ranged item, 6 and 7 rings. A value of
    /// 0 means empty.
    /// </summary>
    public int[] equipSlot = new int[8];
    /// <summary>
    /// Carried item ids, 0 meaning empty. ItemDrop keeps them packed toward index 0 with zeros at
    /// the end, and ItemEquip reads the last entry to test for free room.
    /// </summary>
    public int[] inventorySlot = new int[27];
    /// <summary>
    /// Counters loaded and seeded in Start; no method in this class changes them.
    /// </summary>
    public int achTreasureFind;
    public int achEnemyKilled;


    /// <summary>
    /// Raises the level by one, sets the next XP threshold, adds a class hit die plus an endurance
    /// bonus to maximum health and refills health, saving each value as it changes. Example: a
    /// Fighter at level 1 with endurance 18 who rolls 7 reaches level 2, needs 1000 XP next, and
    /// gains 7 + 4 = 11 maximum health.
    /// </summary>
    public void LevelUp()
    {
        characterLevel = characterLevel + 1;
        // Achievement 5 is reported on each level reached past the first, and is sent only while a
        // user is signed in.
        if (characterLevel > 1) LeaderboardsAndAchievements(5);
        EncryptedPlayerPrefs.SetInt("characterLevel", characterLevel);
        // The threshold is a running total, not an increment: level 2 needs 1000 total XP, level 3
        // needs 1500.
        characterXPNextLevel = characterLevel * 500;
        EncryptedPlayerPrefs.SetInt("characterXPNextLevel", characterXPNextLevel);
        // Start leaves the generator on a fixed seed; this replaces it with one taken from elapsed
        // game time, so the health roll varies between sessions.
        UnityEngine.Random.seed = (int)(Time.time * 10000);
        // Hit die by class. Random.Range with int arguments excludes the upper bound, so Range(1,
        // 11) gives 1 to 10, Range(1, 7) 1 to 6, Range(1, 9) 1 to 8 and Range(1, 5) 1 to 4. Class
        // ids outside 1 to 6 get the smallest die.
        switch (characterClass)
        {
            case 1:
                //Fighter
                characterHealthMax = characterHealthMax + UnityEngine.Random.Range(1, 11);
                break;
            case 2:
                //Ranger
                characterHealthMax = characterHealthMax + UnityEngine.Random.Range(1, 11);
                break;
            case 3:
                //Knight
                characterHealthMax = characterHealthMax + UnityEngine.Random.Range(1, 11);
                break;
            case 4:
                //Rogue
                characterHealthMax = characterHealthMax + UnityEngine.Random.Range(1, 7);
                break;
            case 5:
                //Priest
                characterHealthMax = characterHealthMax + UnityEngine.Random.Range(1, 9);
                break;
            case 6:
                //Wizard
                characterHealthMax = characterHealthMax + UnityEngine.Random.Range(1, 5);
                break;
            default:
                //Other
                characterHealthMax = characterHealthMax + UnityEngine.Random.Range(1, 5);
                break;
        }
        // Endurance 15 and 16 add 1 and 2 for every class. Values above 16 are handled by the next
        // block instead, and values below 15 add nothing.
        switch (characterEndurance)
        {
            case 15: //Bonus HP per HD: 1
                characterHealthMax = characterHealthMax + 1;
                break;
            case 16: //Bonus HP per HD: 2
                characterHealthMax = characterHealthMax + 2;
                break;
            default:
                break;
        }
        // Above 16, classes 1 to 3 get a rising bonus: 3 at 17, 4 at 18, 5 at 19 and 20, 6 from 21
        // to 23, and 7 for anything higher. Every other class gets a flat 2.
        if (characterEndurance > 16)
        {
            // The single | evaluates all three comparisons; with bool operands the result is the
            // same as with ||.
            if (characterClass == 1 | characterClass == 2 | characterClass == 3)
            {
                // Fighter, Ranger, Knight
                switch (characterEndurance)
                {
                    case 17: //Bonus HP per HD: 3
                        characterHealthMax = characterHealthMax + 3;
                        break;
                    case 18: //Bonus HP per HD: 4
                        characterHealthMax = characterHealthMax + 4;
                        break;
                    case 19: //Bonus HP per HD: 5
                        characterHealthMax = characterHealthMax + 5;
                        break;
                    case 20: //Bonus HP per HD: 5
                        characterHealthMax = characterHealthMax + 5;
                        break;
                    case 21: //Bonus HP per HD: 6
                        characterHealthMax = characterHealthMax + 6;
                        break;
                    case 22: //Bonus HP per HD: 6
                        characterHealthMax = characterHealthMax + 6;
                        break;
                    case 23: //Bonus HP per HD: 6
                        characterHealthMax = characterHealthMax + 6;
                        break;
                    default:
                        characterHealthMax = characterHealthMax + 7;
                        break;
                }
            }
            else
            {
                //Other, Default
                characterHealthMax = characterHealthMax + 2;
            }
        }
        // Saved before health is refilled, so the stored maximum and current health match after
        // this method.
        EncryptedPlayerPrefs.SetInt("characterHealthMax", characterHealthMax);
        // Health is refilled on each level gained, and the refilled value is what gets saved.
        characterHealth = characterHealthMax;
        EncryptedPlayerPrefs.SetInt("characterHealth", characterHealthMax);

    }

    /// <summary>
    /// Adds XP, saves the total and calls LevelUp once if the total reaches the threshold. Only one
    /// level is gained per call: at level 1 with 400 of 500 XP, adding 700 gives 1100, LevelUp
    /// raises the level to 2 and sets the threshold to 1000, and level 3 can only come on a later
    /// call.
    /// </summary>
    public void AddXp(int xp)
    {
        characterXP = characterXP + xp;
        EncryptedPlayerPrefs.SetInt("characterXP", characterXP);
        if (characterXP >= characterXPNextLevel)
        {
            LevelUp();
        }
    }

    /// <summary>
    /// Recomputes attack, defense and both damage ranges from strength, dexterity and the equipped
    /// items. It reads the saved stats, not the ...Temp ones, and has to run after any change to
    /// equipSlot, which UnEquip, ItemEquip and GenerateInventory do.
    /// </summary>
    public void CharacterUpdate()
    {

        // Base attack from strength: 20 up to 16, then 19 at 17 down to 13 at 25. Any value above
        // 25 also falls to the default of 20.
        switch (characterStrength)
        {
            case 17:
                characterAttack = 19;
                break;
            case 18:
                characterAttack = 18;
                break;
            case 19:
                characterAttack = 17;
                break;
            case 20:
                characterAttack = 17;
                break;
            case 21:
                characterAttack = 16;
                break;
            case 22:
                characterAttack = 16;
                break;
            case 23:
                characterAttack = 15;
                break;
            case 24:
                characterAttack = 14;
                break;
            case 25:
                characterAttack = 13;
                break;
            default:
                characterAttack = 20;
                break;
        }
        // Base defense from dexterity: 10 by default, 9 at 15, and down to 4 at 24 and 25. Each
        // comment gives the adjustment subtracted from 10.
        switch (characterDexterity)
        {
            case 15: //Defense Adjustment: +1
                characterDefense = 9;
                break;
            case 16: //Defense Adjustment: +2         
                characterDefense = 8;
                break;
            case 17: //Defense Adjustment: +3
                characterDefense = 7;
                break;
            case 18: //Defense Adjustment: +4   
                characterDefense = 6;
                break;
            case 19: //Defense Adjustment: +4   
                characterDefense = 6;
                break;
            case 20: //Defense Adjustment: +4   
                characterDefense = 6;
                break;
            case 21: //Defense Adjustment: +5   
                characterDefense = 5;
                break;
            case 22: //Defense Adjustment: +5   
                characterDefense = 5;
                break;
            case 23: //Defense Adjustment: +5               
                characterDefense = 5;
                break;
            case 24: //Defense Adjustment: +6   
                characterDefense = 4;
                break;
            case 25: //Defense Adjustment: +6
                characterDefense = 4;
                break;
            default: //Defense Adjustment: 0        
                characterDefense = 10;
                break;
        }

        // Damage ranges are rebuilt from the unarmed 1 to 2 on every call, so a removed weapon's
        // values do not linger.
        characterDamageMin = 1;
        characterDamageMax = 2;
        characterDamageMinL = 1;
        characterDamageMaxL = 2;

        // Empty slots hold id 0, whose template item has zero ac and thac0, so they change
        // nothing. Example: strength 18 gives attack 18 and dexterity 16 gives defense 8; a Shield
        // (ac 1) in slot 4 lowers defense to 7.
        for (int i = 0; i < equipSlot.Length; i++)
        {
            characterAttack = characterAttack - it[equipSlot[i]].thac0;
            characterDefense = characterDefense - it[equipSlot[i]].ac;
        }

        // Slot 5 is the main hand and slot 4 the off hand. Each bound takes the larger of the
        // item's value and the unarmed value, so an item never lowers damage below 1 to 2.
        if (it[equipSlot[5]].damageMin > characterDamageMin) characterDamageMin = it[equipSlot[5]].damageMin;
        if (it[equipSlot[5]].damageMax > characterDamageMax) characterDamageMax = it[equipSlot[5]].damageMax;
        // An off-hand item without damage, such as a Shield or Holy Symbol, leaves the off-hand
        // range at 1 to 2.
        if (it[equipSlot[4]].damageMin > characterDamageMinL) characterDamageMinL = it[equipSlot[4]].damageMin;
        if (it[equipSlot[4]].damageMax > characterDamageMaxL) characterDamageMaxL = it[equipSlot[4]].damageMax;

        // Strength damage bonus: 0 below 16, 1 at 16 and 17, rising to 7 at 25. Values above 25
        // match no case and get 0.
        int strBonus = 0;
        switch (characterStrength)
        {
            case 16:
                strBonus = 1;
                break;
            case 17:
                strBonus = 1;
                break;
            case 18:
                strBonus = 2;
                break;
            case 19:
                strBonus = 3;
                break;
            case 20:
                strBonus = 3;
                break;
            case 21:
                strBonus = 4;
                break;
            case 22:
                strBonus = 4;
                break;
            case 23:
                strBonus = 5;
                break;
            case 24:
                strBonus = 6;
                break;
            case 25:
                strBonus = 7;
                break;
        }

        // The same bonus goes to both hands. Example: strength 18 with a Long Sword (1 to 8) in
        // slot 5 and nothing in slot 4 gives 3 to 10 main hand and 3 to 4 off hand.
        characterDamageMin = characterDamageMin + strBonus;
        characterDamageMax = characterDamageMax + strBonus;
        characterDamageMinL = characterDamageMinL + strBonus;
        characterDamageMaxL = characterDamageMaxL + strBonus;

    }

    /// <summary>
    /// Opens the next dungeon once enough levels of the current one are done: it reports
    /// achievement 2, raises dungeonMax by one, sets dungeonUnlocked and saves dungeonMax.
    /// </summary>
    public void Unlock()
    {
        // The progress needed grows with the gap between dungeonMax and the dungeon being played.
        // With both at 3, levelID 2 is enough (1 > 0); playing dungeon 3 with dungeonMax 4 needs
        // levelID 5 or more (4 > 3). The second test keeps dungeonMax no higher than 998, the last
        // index of dungeonName. The single & evaluates both sides.
        if (levelID - 1 > (dungeonMax - dungeonID) * 3 & dungeonMax < dungeonName.Length - 1)
        {
            LeaderboardsAndAchievements(2);
            dungeonMax = dungeonMax + 1;
            dungeonUnlocked = true;
            EncryptedPlayerPrefs.SetInt("dungeonMax", dungeonMax);
        }
    }

    /// <summary>
    /// Records the current character in the five-place hall of fame, ranked by XP highest first,
    /// then saves all five scores and texts. A character with less than 1 XP is not recorded. A
    /// score that fits below every existing entry fills the first empty place; otherwise it goes
    /// above the first score it equals or beats, shifting lower entries down and dropping the
    /// fifth.
    /// </summary>
    public void HallOfHeroes()
    {

        // Once true, every later step is skipped, so at most one place is written per call.
        bool hallReady = false;

        // Starting as true for a zero or negative XP total makes every step below skip, leaving
        // the hall unchanged apart from being saved again.
        if (characterXP < 1)
        {
            hallReady = true;
        }

        Debug.Log("characterLevel 0-e?:" + characterLevel);

        // Append step: a place is filled only if it is empty and the score above it is at least
        // the new one. Example: with 900, 500, 0, 0, 0 and XP 300, place 2 is written. With XP 700
        // every check here fails, since the first empty place sits below 500, and the insert steps
        // below handle it.
        for (int i = 0; i < hallOfFame.Length; i++)
        {
            // Place 0 has no score above it, so an empty hall takes any positive score at place 0.
            if (!hallReady & hallOfFame[i] < 1 & (i == 0 || hallOfFame[i - 1] >= characterXP))
            {
                hallOfFame[i] = characterXP;
                hallOfFameSt[i] = characterName + ", " + cRaceTx + " " + cClassTx + " (Lv " + characterLevel + ")";
                hallReady = true;
            }
        }

        // Insert steps, tried from the top: the new entry goes at the first place whose score is
        // at most the new one. Continuing the example, 700 does not reach 900 but beats 500, so
        // the list becomes 900, 700, 500, 0, 0. Texts move with their scores to stay aligned.
        if (!hallReady & hallOfFame[0] <= characterXP)
        {
            hallOfFame[4] = hallOfFame[3];
            hallOfFame[3] = hallOfFame[2];
            hallOfFame[2] = hallOfFame[1];
            hallOfFame[1] = hallOfFame[0];
            hallOfFame[0] = characterXP;

            hallOfFameSt[4] = hallOfFameSt[3];
            hallOfFameSt[3] = hallOfFameSt[2];
            hallOfFameSt[2] = hallOfFameSt[1];
            hallOfFameSt[1] = hallOfFameSt[0];
            hallOfFameSt[0] = characterName + ", " + cRaceTx + " " + cClassTx + " (Lv " + characterLevel + ")";
            hallReady = true;
        }
        // Same shift as above, starting one place lower and leaving place 0 untouched.
        if (!hallReady & hallOfFame[1] <= characterXP)
        {
            hallOfFame[4] = hallOfFame[3];
            hallOfFame[3] = hallOfFame[2];
            hallOfFame[2] = hallOfFame[1];
            hallOfFame[1] = characterXP;

            hallOfFameSt[4] = hallOfFameSt[3];
            hallOfFameSt[3] = hallOfFameSt[2];
            hallOfFameSt[2] = hallOfFameSt[1];
            hallOfFameSt[1] = characterName + ", " + cRaceTx + " " + cClassTx + " (Lv " + characterLevel + ")";
            hallReady = true;
        }
        if (!hallReady & hallOfFame[2] <= characterXP)
        {
            hallOfFame[4] = hallOfFame[3];
            hallOfFame[3] = hallOfFame[2];
            hallOfFame[2] = characterXP;

            hallOfFameSt[4] = hallOfFameSt[3];
            hallOfFameSt[3] = hallOfFameSt[2];
            hallOfFameSt[2] = characterName + ", " + cRaceTx + " " + cClassTx + " (Lv " + characterLevel + ")";
            hallReady = true;
        }
        if (!hallReady & hallOfFame[3] <= characterXP)
        {
            hallOfFame[4] = hallOfFame[3];
            hallOfFame[3] = characterXP;

            hallOfFameSt[4] = hallOfFameSt[3];
            hallOfFameSt[3] = characterName + ", " + cRaceTx + " " + cClassTx + " (Lv " + characterLevel + ")";
            hallReady = true;
        }
        // The last place is overwritten outright, dropping the old fifth entry. A score below all
        // five places writes nothing.
        if (!hallReady & hallOfFame[4] <= characterXP)
        {
            hallOfFame[4] = characterXP;

            hallOfFameSt[4] = characterName + ", " + cRaceTx + " " + cClassTx + " (Lv " + characterLevel + ")";
            hallReady = true;
        }

        // All five pairs are saved on every call, whether or not anything changed.
        for (int i = 0; i < hallOfFame.Length; i++)
        {
            EncryptedPlayerPrefs.SetInt("hallOfFame" + i, hallOfFame[i]);
            EncryptedPlayerPrefs.SetString("hallOfFameSt" + i, hallOfFameSt[i]);
        }
    }

    /// <summary>
    /// Picks a random monster id whose level is at most a target worked out from type and levelID,
    /// or returns 1 when no monster qualifies.
    /// </summary>
    public int GetMonster(int type)
    {
        // Fallback id, returned when no monster meets the level limit.
        int val = 1;
        // Target = type + levelID / 3 (truncated toward zero) - 1, raised to at least 1. Example:
        // type 1 on levelID 7 gives 1 + 2 - 1 = 2, so every monster of level 1 or 2 is a
        // candidate; type 0 on levelID 1 gives -1, raised to 1.
        int levelR = type + ((int)(levelID / 3f)) - 1;
        if (levelR < 1) levelR = 1;
        List<int> allPossible = new List<int>();
        // Starts at 1 so the blank monster at index 0 is never chosen.
        for (int i = 1; i < m.Count; i++)
        {
            if (m[i].level <= levelR)
            {
                allPossible.Add(i);
            }
        }
        // Every candidate is equally likely. Range's exclusive upper bound keeps the index inside
        // the list.
        if (allPossible.Count > 0) val = allPossible[UnityEngine.Random.Range(0, allPossible.Count)];
        return val;
    }

    /// <summary>
    /// Reports progress through Unity's Social API, which Start points at Google Play Games. A
    /// process value of 1 to 5 reports the matching achievement at 100 percent; any other value
    /// posts levelID as a leaderboard score. Nothing is sent unless a user is signed in, and the
    /// result callbacks ignore success or failure.
    /// </summary>
    public void LeaderboardsAndAchievements(int process)
    {

        if (Social.localUser.authenticated)
        {
            // In this class, LevelUp passes 5 and Unlock passes 2.
            switch (process)
            {
                case 1:
                    Social.ReportProgress("ACHIEVEMENT_ID_1", 100.0, (bool success) => { });
                    break;
                case 2:
                    Social.ReportProgress("ACHIEVEMENT_ID_2", 100.0, (bool success) => { });
                    break;
                case 3:
                    Social.ReportProgress("ACHIEVEMENT_ID_3", 100.0, (bool success) => { });
                    break;
                case 4:
                    Social.ReportProgress("ACHIEVEMENT_ID_4", 100.0, (bool success) => { });
                    break;
                case 5:
                    Social.ReportProgress("ACHIEVEMENT_ID_5", 100.0, (bool success) => { });
                    break;
                default:
                    // The score sent is levelID at the moment of the call.
                    Social.ReportScore(levelID, "LEADERBOARD_ID", (bool success) => { });
                    break;
            }
        }

    }

    /// <summary>
    /// Removes an item id from inventory, closes the gap by shifting each later entry one place
    /// toward index 0, and saves all 27 slots. Example: 4, 7, 9, 0, ... with id 7 becomes 4, 9, 0,
    /// 0, ....
    /// </summary>
    public void ItemDrop(int id)
    {
        int pos = 0;
        // The loop keeps overwriting pos, so it ends on the last slot holding the id.
        for (int i = 0; i < inventorySlot.Length; i++)
        {
            if (inventorySlot[i] == id) pos = i;
        }
        inventorySlot[pos] = 0;
        // Shifting keeps the inventory packed, which ItemAdd, UnEquip and ItemEquip's room test on
        // the last slot rely on.
        for (int i = pos; i < inventorySlot.Length - 1; i++)
        {
            inventorySlot[i] = inventorySlot[i + 1];
        }
        // The shift copies but never clears the final entry, so it is cleared here.
        inventorySlot[inventorySlot.Length - 1] = 0;
        // Every slot is saved because the shift may have moved any of them.
        for (int i = 0; i < inventorySlot.Length; i++)
        {
            EncryptedPlayerPrefs.SetInt("inventorySlot" + i, inventorySlot[i]);
        }
    }

    /// <summary>
    /// Puts an item id into the lowest empty inventory slot unless it is already equipped or
    /// carried, so an id is never held twice. Only the changed slot is saved.
    /// </summary>
    public void ItemAdd(int id)
    {
        bool possess = false;
        // Equipment is checked as well as inventory, so adding an item the character is wearing
        // does nothing.
        for (int i = 0; i < equipSlot.Length; i++)
        {
            if (equipSlot[i] == id) possess = true;
        }
        for (int i = 0; i < inventorySlot.Length; i++)
        {
            if (inventorySlot[i] == id) possess = true;
        }
        if (!possess)
        {
            int pos = 0;
            // Scanning from the end and overwriting pos on each zero leaves the lowest empty
            // index.
            for (int i = inventorySlot.Length - 1; i > -1; i--)
            {
                if (inventorySlot[i] == 0) pos = i;
            }
            inventorySlot[pos] = id;
            EncryptedPlayerPrefs.SetInt("inventorySlot" + pos, id);
        }
    }

    /// <summary>
    /// Moves the item in an equipment slot to the lowest empty inventory slot, clears the slot,
    /// saves both and recomputes stats.
    /// </summary>
    public void UnEquip(int slot)
    {
        int pos = 0;
        // UnEquip returns without any change when the slot holds item 1 (Holy Symbol) or 2
        // (Spellbook). The single & evaluates both comparisons.
        if (equipSlot[slot] != 1 & equipSlot[slot] != 2)
        {
            for (int i = inventorySlot.Length - 1; i > -1; i--)
            {
                if (inventorySlot[i] == 0) pos = i;
            }
            // An empty slot (id 0) goes through the same path and only writes 0 into an already
            // empty inventory slot.
            inventorySlot[pos] = equipSlot[slot];
            equipSlot[slot] = 0;
            EncryptedPlayerPrefs.SetInt("inventorySlot" + pos, inventorySlot[pos]);
            EncryptedPlayerPrefs.SetInt("equipSlot" + slot, equipSlot[slot]);
            // Stats are recomputed here with the slot empty; ItemEquip recomputes again once the
            // new item is in place.
            CharacterUpdate();
        }
    }

    /// <summary>
    /// Equips an inventory item in the slot that matches its type flags, tested in order: helmet,
    /// armor, cloak, necklace, symbol, spellbook, weapon or ranged, shield, ring. For most types an
    /// empty target slot is filled directly; an occupied one is swapped only when the last
    /// inventory slot is free, giving the old item somewhere to go, and otherwise nothing changes.
    /// It ends by saving all eight slots and calling CharacterUpdate.
    /// </summary>
    public void ItemEquip(int id)
    {
        if (it[id].helmet == true)
        {
            // Direct fill: ItemDrop takes the item out of inventory and the slot gets its id.
            if (equipSlot[0] == 0)
            {
                ItemDrop(id);
                equipSlot[0] = id;
            }
            else if (inventorySlot[inventorySlot.Length - 1] == 0)
            {
                // Swap: the new item leaves inventory, UnEquip moves the old one into the lowest
                // empty inventory slot, then the slot takes the new id.
                ItemDrop(id);
                UnEquip(0);
                equipSlot[0] = id;
            }
        }

        if (it[id].armor == true)
        {
            if (equipSlot[1] == 0)
            {
                ItemDrop(id);
                equipSlot[1] = id;
            }
            else if (inventorySlot[inventorySlot.Length - 1] == 0)
            {
                ItemDrop(id);
                UnEquip(1);
                equipSlot[1] = id;
            }
        }

        if (it[id].cloak == true)
        {
            if (equipSlot[2] == 0)
            {
                ItemDrop(id);
                equipSlot[2] = id;
            }
            else if (inventorySlot[inventorySlot.Length - 1] == 0)
            {
                ItemDrop(id);
                UnEquip(2);
                equipSlot[2] = id;
            }
        }

        if (it[id].necklance == true)
        {
            if (equipSlot[3] == 0)
            {
                ItemDrop(id);
                equipSlot[3] = id;
            }
            else if (inventorySlot[inventorySlot.Length - 1] == 0)
            {
                ItemDrop(id);
                UnEquip(3);
                equipSlot[3] = id;
            }
        }

        // Symbol and spellbook always go to slot 4 without the room test used by the other types;
        // UnEquip(4) moves the previous item to inventory.
        if (it[id].symbol == true)
        {
            ItemDrop(id);
            UnEquip(4);
            equipSlot[4] = id;
        }

        if (it[id].spellbook == true)
        {
            ItemDrop(id);
            UnEquip(4);
            equipSlot[4] = id;
        }

        // Weapons and ranged items try slot 5 first. A melee weapon then falls back to an empty
        // slot 4 as a second weapon; failing both, the item in slot 5 is swapped out if inventory
        // has room. An item flagged only as ranged never goes to slot 4.
        if (it[id].weapon == true | it[id].ranged == true)
        {
            if (equipSlot[5] == 0)
            {
                ItemDrop(id);
                equipSlot[5] = id;
            }
            else if (equipSlot[4] == 0 & it[id].weapon == true & equipSlot[4] != 1 & equipSlot[4] != 2)
            {
                ItemDrop(id);
                equipSlot[4] = id;
            }
            else if (inventorySlot[inventorySlot.Length - 1] == 0)
            {
                // Only slot 5 is replaced here, so a second weapon in slot 4 stays where it is.
                ItemDrop(id);
                UnEquip(5);
                equipSlot[5] = id;
            }
        }

        // A shield is refused while slot 4 holds item 1 or 2, so a holy symbol or spellbook is not
        // displaced by a shield.
        if (it[id].shield == true & equipSlot[4] != 1 & equipSlot[4] != 2)
        {
            if (equipSlot[4] == 0)
            {
                ItemDrop(id);
                equipSlot[4] = id;
            }
            else if (inventorySlot[inventorySlot.Length - 1] == 0)
            {
                ItemDrop(id);
                UnEquip(4);
                equipSlot[4] = id;
            }
        }

        // Rings fill slot 6 first; once it is taken, an incoming ring replaces the one in slot 7
        // when inventory has room.
        if (it[id].ring == true)
        {
            if (equipSlot[6] == 0)
            {
                ItemDrop(id);
                equipSlot[6] = id;
            }
            else if (equipSlot[7] == 0 & it[id].weapon == true)
            {
                ItemDrop(id);
                equipSlot[7] = id;
            }
            else if (inventorySlot[inventorySlot.Length - 1] == 0)
            {
                ItemDrop(id);
                UnEquip(7);
                equipSlot[7] = id;
            }
        }

        // UnEquip saves only the slot it changes, and the direct fills above save nothing, so
        // every slot is saved here.
        for (int i = 0; i < equipSlot.Length; i++)
        {
            EncryptedPlayerPrefs.SetInt("equipSlot" + i, equipSlot[i]);
        }
        // Recomputed after the final slot change, since any earlier call from UnEquip ran with the
        // new item not yet in place.
        CharacterUpdate();
    }

    /// <summary>
    /// Clears the inventory and every equipment slot, saving the zeros, then adds and equips the
    /// starting items for characterClassTemp and recomputes stats. A class id outside 1 to 6 ends
    /// with nothing carried or equipped.
    /// </summary>
    public void GenerateInventory()
    {
        // Cleared first so ItemAdd's duplicate check cannot find items from a previous character.
        for (int i = 0; i < inventorySlot.Length; i++)
        {
            inventorySlot[i] = 0;
            EncryptedPlayerPrefs.SetInt("inventorySlot" + i, 0);
        }
        for (int i = 0; i < equipSlot.Length; i++)
        {
            equipSlot[i] = 0;
            EncryptedPlayerPrefs.SetInt("equipSlot" + i, 0);
        }
        // Item ids are positions in the table Start builds: 1 Holy Symbol, 2 Spellbook, 3 Shield,
        // 4 Leather Armor, 5 Long Sword, 6 Bow and Arrows, 7 Short Sword, 8 Mace, 9 Staff.
        // Reordering that table changes what each class receives.
        switch (characterClassTemp)
        {
            case 1:
                //Fighter
                startingInventory = "Long Sword\nShield";
                // Each item is added before it is equipped because ItemEquip takes it out of
                // inventory through ItemDrop. Long Sword lands in slot 5 and Shield in slot 4.
                ItemAdd(5);
                ItemAdd(3);
                ItemEquip(5);
                ItemEquip(3);
                cClassTx = "Fighter";
                break;
            case 2:
                //Ranger
                startingInventory = "Bow\nArrows";
                // Bow and Arrows is flagged only as ranged, so it goes to slot 5.
                ItemAdd(6);
                ItemEquip(6);
                cClassTx = "Ranger";
                break;
            case 3:
                //Knight
                startingInventory = "Long Sword\nLeather armor";
                ItemAdd(5);
                ItemAdd(4);
                ItemEquip(5);
                ItemEquip(4);
                cClassTx = "Knight";
                break;
            case 4:
                //Rogue
                startingInventory = "Short sword";
                ItemAdd(7);
                ItemEquip(7);
                cClassTx = "Rogue";
                break;
            case 5:
                //Priest
                startingInventory = "Mace\nHoly symbol";
                // Holy Symbol goes to slot 4 first, then Mace fills the empty slot 5.
                ItemAdd(1);
                ItemAdd(8);
                ItemEquip(1);
                ItemEquip(8);
                cClassTx = "Priest";
                break;
            case 6:
                //Wizard
                startingInventory = "Staff\nSpellbook";
                ItemAdd(2);
                ItemAdd(9);
                ItemEquip(2);
                ItemEquip(9);
                cClassTx = "Wizard";
                break;
            default:
                break;
        }
        // Runs even when no ItemEquip call did, as for an unknown class, so the stats always
        // reflect the cleared slots.
        CharacterUpdate();
    }

    /// <summary>
    /// Sets the race and class display text, and the starting-gear text, from characterRaceTemp and
    /// characterClassTemp without changing stats or items. Start calls it after loading the saved
    /// values.
    /// </summary>
    public void NameUpdate()
    {

        // Race ids outside 1 to 6 leave cRaceTx as it was.
        switch (characterRaceTemp)
        {
            case 1:
                cRaceTx = "Human";
                break;
            case 2:
                cRaceTx = "Elf";
                break;
            case 3:
                cRaceTx = "Dwarf";
                break;
            case 4:
                cRaceTx = "Halfling";
                break;
            case 5:
                cRaceTx = "Half-elf";
                break;
            case 6:
                cRaceTx = "Half-orc";
                break;
            default:
                break;
        }

        // Class ids outside 1 to 6 leave both cClassTx and startingInventory as they were.
        switch (characterClassTemp)
        {
            case 1:
                //Fighter
                startingInventory = "Long Sword\nShield";
                cClassTx = "Fighter";
                break;
            case 2:
                //Ranger
                startingInventory = "Bow\nArrows";
                cClassTx = "Ranger";
                break;
            case 3:
                //Knight
                startingInventory = "Long Sword\nLeather armor";
                cClassTx = "Knight";
                break;
            case 4:
                //Rogue
                startingInventory = "Short sword";
                cClassTx = "Rogue";
                break;
            case 5:
                //Priest
                startingInventory = "Mace\nHoly symbol";
                cClassTx = "Priest";
                break;
            case 6:
                //Wizard
                startingInventory = "Staff\nSpellbook";
                cClassTx = "Wizard";
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// Rolls six ability scores into the ...Temp fields, rerolls the class's main ability with a
    /// higher floor, applies race adjustments and sets the race and class text.
    /// </summary>
    public void StatRoll()
    {

        // Reseeded from elapsed game time so repeated rolls in one session differ.
        UnityEngine.Random.seed = (int)(Time.time * 10000);
        // Each roll is 3 to 18 inclusive, because the upper bound is exclusive.
        characterStrengthTemp = UnityEngine.Random.Range(3, 19);
        characterDexterityTemp = UnityEngine.Random.Range(3, 19);
        characterEnduranceTemp = UnityEngine.Random.Range(3, 19);
        characterIntelligenceTemp = UnityEngine.Random.Range(3, 19);
        characterWisdomTemp = UnityEngine.Random.Range(3, 19);
        characterCharismaTemp = UnityEngine.Random.Range(3, 19);

        // The class reroll replaces the first result with 8 to 18: strength for classes 1 to 3,
        // dexterity for 4, wisdom for 5 and intelligence for 6.
        switch (characterClassTemp)
        {
            case 1:
                //Fighter
                characterStrengthTemp = UnityEngine.Random.Range(8, 19);
                cClassTx = "Fighter";
                break;
            case 2:
                //Ranger
                characterStrengthTemp = UnityEngine.Random.Range(8, 19);
                cClassTx = "Ranger";
                break;
            case 3:
                //Knight
                characterStrengthTemp = UnityEngine.Random.Range(8, 19);
                cClassTx = "Knight";
                break;
            case 4:
                //Rogue
                characterDexterityTemp = UnityEngine.Random.Range(8, 19);
                cClassTx = "Rogue";
                break;
            case 5:
                //Priest
                characterWisdomTemp = UnityEngine.Random.Range(8, 19);
                cClassTx = "Priest";
                break;
            case 6:
                //Wizard
                characterIntelligenceTemp = UnityEngine.Random.Range(8, 19);
                cClassTx = "Wizard";
                break;
            default:
                break;
        }

        // Race adjustments come after the class reroll, so scores can reach 19 or drop to 2.
        // Example: an Elf rolling dexterity 18 and endurance 3 ends with 19 and 2. Half-elf and
        // Half-orc get no adjustment.
        switch (characterRaceTemp)
        {
            case 1:
                //Human
                cRaceTx = "Human";
                break;
            case 2:
                //Elf
                cRaceTx = "Elf";
                characterDexterityTemp = characterDexterityTemp + 1;
                characterEnduranceTemp = characterEnduranceTemp - 1;
                break;
            case 3:
                //Dwarf
                cRaceTx = "Dwarf";
                characterEnduranceTemp = characterEnduranceTemp + 1;
                characterCharismaTemp = characterCharismaTemp - 1;
                break;
            case 4:
                //Halfling
                cRaceTx = "Halfling";
                characterDexterityTemp = characterDexterityTemp + 1;
                characterStrengthTemp = characterStrengthTemp - 1;
                break;
            case 5:
                //Half-elf
                cRaceTx = "Half-elf";
                break;
            case 6:
                //Half-orc
                cRaceTx = "Half-orc";
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Builds a random name into characterNameTemp from the name tables, reseeding from game time
    /// first.
    /// </summary>
    public void NameGenerator()
    {
        UnityEngine.Random.seed = (int)(Time.time * 10000);
        // pattern is 0 to 4. Case 1 joins first, middle and last; 2 joins first and last with a
        // space; 3 uses a last name alone; 0 and 4 both fall to the default, so a lone first name
        // comes up two times in five.
        int pattern = UnityEngine.Random.Range(0, 5);
        switch (pattern)
        {
            case 1:
                // No spaces are added because each nameMiddle entry carries its own, giving for
                // example first + " of " + last.
                characterNameTemp = nameFirst[UnityEngine.Random.Range(0, nameFirst.Count)] + nameMiddle[UnityEngine.Random.Range(0, nameMiddle.Count)] + nameLast[UnityEngine.Random.Range(0, nameLast.Count)];
                break;
            case 2:
                characterNameTemp = nameFirst[UnityEngine.Random.Range(0, nameFirst.Count)] + " " + nameLast[UnityEngine.Random.Range(0, nameLast.Count)];
                break;
            case 3:
                characterNameTemp = nameLast[UnityEngine.Random.Range(0, nameLast.Count)];
                break;
            default:
                // The default also covers pattern 0, because Range(0, 5) can return it.
                characterNameTemp = nameFirst[UnityEngine.Random.Range(0, nameFirst.Count)];
                break;
        }
    }

    /// <summary>
    /// Unity calls Start once before the object's first frame. It sets up the storage keys,
    /// platform sign-in, saved state and the item, monster, name and dungeon tables that the other
    /// methods read.
    /// </summary>
    void Start()
    {
        // Keeps this object alive across scene loads, including the "menu" load at the end, so
        // later scenes share this state.
        DontDestroyOnLoad(gameObject);
        // The five keys are set before any EncryptedPlayerPrefs read or write below.
        EncryptedPlayerPrefs.keys = new string[5];
        EncryptedPlayerPrefs.keys[0] = "KEY_PLACEHOLDER_0";
        EncryptedPlayerPrefs.keys[1] = "KEY_PLACEHOLDER_1";
        EncryptedPlayerPrefs.keys[2] = "KEY_PLACEHOLDER_2";
        EncryptedPlayerPrefs.keys[3] = "KEY_PLACEHOLDER_3";
        EncryptedPlayerPrefs.keys[4] = "KEY_PLACEHOLDER_4";

        // Play Games setup runs only when no user is signed in yet.
        if (Social.localUser.authenticated)
        {
            //nothing to do
        }
        else
        {
            //Google setup
            PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();
            // A default configuration is registered, then Activate makes Play Games the Social
            // platform that LeaderboardsAndAchievements reports through.
            PlayGamesPlatform.InitializeInstance(config);
            // Activate the Google Play Games platform
            PlayGamesPlatform.Activate();
            // The sign-in result is ignored; loading goes on at once, and reports are only sent
            // once a user is signed in.
            Social.localUser.Authenticate((bool success) =>
            {
            });
        }

        //char progress
        if (EncryptedPlayerPrefs.HasKey("characterLevel"))
        {
            // The same pattern repeats for each saved field: load it if the key exists, otherwise
            // save the current value so the first run stores the defaults set on the component.
            characterLevel = EncryptedPlayerPrefs.GetInt("characterLevel");
        }
        else
        {
            EncryptedPlayerPrefs.SetInt("characterLevel", characterLevel);
        }

        if (EncryptedPlayerPrefs.HasKey("characterXPNextLevel"))
        {
            characterXPNextLevel = EncryptedPlayerPrefs.GetInt("characterXPNextLevel");
        }
        else
        {
            EncryptedPlayerPrefs.SetInt("characterXPNextLevel", characterXPNextLevel);
        }

        if (EncryptedPlayerPrefs.HasKey("dungeonMax"))
        {
            dungeonMax = EncryptedPlayerPrefs.GetInt("dungeonMax");
        }
        else
        {
            EncryptedPlayerPrefs.SetInt("dungeonMax", dungeonMax);
        }

        if (EncryptedPlayerPrefs.HasKey("dungeonID"))
        {
            dungeonID = EncryptedPlayerPrefs.GetInt("dungeonID");
        }
        else
        {
            EncryptedPlayerPrefs.SetInt("dungeonID", dungeonID);
        }

        if (EncryptedPlayerPrefs.HasKey("levelID"))
        {
            levelID = EncryptedPlayerPrefs.GetInt("levelID");
        }
        else
        {
            EncryptedPlayerPrefs.SetInt("levelID", levelID);
        }

        if (EncryptedPlayerPrefs.HasKey("characterIsReady"))
        {
            characterIsReady = EncryptedPlayerPrefs.GetInt("characterIsReady");
        }
        else
        {
            EncryptedPlayerPrefs.SetInt("characterIsReady", characterIsReady);
        }

        if (EncryptedPlayerPrefs.HasKey("characterGender"))
        {
            characterGender = EncryptedPlayerPrefs.GetInt("characterGender");
        }
        else
        {
            EncryptedPlayerPrefs.SetInt("characterGender", characterGender);
        }

        if (EncryptedPlayerPrefs.HasKey("characterRace"))
        {
            characterRace = EncryptedPlayerPrefs.GetInt("characterRace");
        }
        else
        {
            EncryptedPlayerPrefs.SetInt("characterRace", characterRace);
        }

        if (EncryptedPlayerPrefs.HasKey("characterClass"))
        {
            characterClass = EncryptedPlayerPrefs.GetInt("characterClass");
        }
        else
        {
            EncryptedPlayerPrefs.SetInt("characterClass", characterClass);
        }

        if (EncryptedPlayerPrefs.HasKey("characterName"))
        {
            characterName = EncryptedPlayerPrefs.GetString("characterName");
        }
        else
        {
            EncryptedPlayerPrefs.SetString("characterName", characterName);
        }

        if (EncryptedPlayerPrefs.HasKey("characterStrength"))
        {
            characterStrength = EncryptedPlayerPrefs.GetInt("characterStrength");
        }
        else
        {
            EncryptedPlayerPrefs.SetInt("characterStrength", characterStrength);
        }

        if (EncryptedPlayerPrefs.HasKey("characterDexterity"))
        {
            characterDexterity = EncryptedPlayerPrefs.GetInt("characterDexterity");
        }
        else
        {
            EncryptedPlayerPrefs.SetInt("characterDexterity", characterDexterity);
        }

        if (EncryptedPlayerPrefs.HasKey("characterEndurance"))
        {
            characterEndurance = EncryptedPlayerPrefs.GetInt("characterEndurance");
        }
        else
        {
            EncryptedPlayerPrefs.SetInt("characterEndurance", characterEndurance);
        }

        if (EncryptedPlayerPrefs.HasKey("characterIntelligence"))
        {
            characterIntelligence = EncryptedPlayerPrefs.GetInt("characterIntelligence");
        }
        else
        {
            EncryptedPlayerPrefs.SetInt("characterIntelligence", characterIntelligence);
        }

        if (EncryptedPlayerPrefs.HasKey("characterWisdom"))
        {
            characterWisdom = EncryptedPlayerPrefs.GetInt("characterWisdom");
        }
        else
        {
            EncryptedPlayerPrefs.SetInt("characterWisdom", characterWisdom);
        }

        if (EncryptedPlayerPrefs.HasKey("characterCharisma"))
        {
            characterCharisma = EncryptedPlayerPrefs.GetInt("characterCharisma");
        }
        else
        {
            EncryptedPlayerPrefs.SetInt("characterCharisma", characterCharisma);
        }

        if (EncryptedPlayerPrefs.HasKey("characterXP"))
        {
            characterXP = EncryptedPlayerPrefs.GetInt("characterXP");
        }
        else
        {
            EncryptedPlayerPrefs.SetInt("characterXP", characterXP);
        }

        if (EncryptedPlayerPrefs.HasKey("characterXPNextLevel"))
        {
            characterXPNextLevel = EncryptedPlayerPrefs.GetInt("characterXPNextLevel");
        }
        else
        {
            EncryptedPlayerPrefs.SetInt("characterXPNextLevel", characterXPNextLevel);
        }

        if (EncryptedPlayerPrefs.HasKey("characterHealthMax"))
        {
            characterHealthMax = EncryptedPlayerPrefs.GetInt("characterHealthMax");
        }
        else
        {
            EncryptedPlayerPrefs.SetInt("characterHealthMax", characterHealthMax);
        }

        if (EncryptedPlayerPrefs.HasKey("characterHealth"))
        {
            characterHealth = EncryptedPlayerPrefs.GetInt("characterHealth");
        }
        else
        {
            EncryptedPlayerPrefs.SetInt("characterHealth", characterHealth);
        }

        if (EncryptedPlayerPrefs.HasKey("characterArt"))
        {
            characterArt = EncryptedPlayerPrefs.GetString("characterArt");
        }
        else
        {
            EncryptedPlayerPrefs.SetString("characterArt", characterArt);
        }

        if (EncryptedPlayerPrefs.HasKey("achTreasureFind"))
        {
            achTreasureFind = EncryptedPlayerPrefs.GetInt("achTreasureFind");
        }
        else
        {
            EncryptedPlayerPrefs.SetInt("achTreasureFind", achTreasureFind);
        }

        if (EncryptedPlayerPrefs.HasKey("achEnemyKilled"))
        {
            achEnemyKilled = EncryptedPlayerPrefs.GetInt("achEnemyKilled");
        }
        else
        {
            EncryptedPlayerPrefs.SetInt("achEnemyKilled", achEnemyKilled);
        }

        //itemslots
        for (int i = 0; i < inventorySlot.Length; i++)
        {
            // Cleared first so a slot without a saved key ends up empty rather than keeping a
            // value from the component.
            inventorySlot[i] = 0;
            if (EncryptedPlayerPrefs.HasKey("inventorySlot" + i))
            {
                inventorySlot[i] = EncryptedPlayerPrefs.GetInt("inventorySlot" + i);
            }
            else
            {
                EncryptedPlayerPrefs.SetInt("inventorySlot" + i, 0);
            }
        }

        //equipslots
        for (int i = 0; i < equipSlot.Length; i++)
        {
            // Same approach as the inventory, for the eight equipment slots.
            equipSlot[i] = 0;
            if (EncryptedPlayerPrefs.HasKey("equipSlot" + i))
            {
                equipSlot[i] = EncryptedPlayerPrefs.GetInt("equipSlot" + i);
            }
            else
            {
                EncryptedPlayerPrefs.SetInt("equipSlot" + i, 0);
            }
        }

        //leaderboard
        for (int i = 0; i < hallOfFame.Length; i++)
        {
            // Missing scores are stored as 0, which HallOfHeroes treats as an empty place.
            if (EncryptedPlayerPrefs.HasKey("hallOfFame" + i))
            {
                hallOfFame[i] = EncryptedPlayerPrefs.GetInt("hallOfFame" + i);
            }
            else
            {
                EncryptedPlayerPrefs.SetInt("hallOfFame" + i, 0);
            }
            // Missing texts are stored as the empty string; the array entry itself is left as it
            // was.
            if (EncryptedPlayerPrefs.HasKey("hallOfFameSt" + i))
            {
                hallOfFameSt[i] = EncryptedPlayerPrefs.GetString("hallOfFameSt" + i);
            }
            else
            {
                EncryptedPlayerPrefs.SetString("hallOfFameSt" + i, string.Empty);
            }
        }

        // Fills the race and class text from the creation fields.
        NameUpdate();

        //names
        nameMiddle = new List<string>();
        // Middle parts include their own leading and trailing spaces or punctuation, which
        // NameGenerator relies on when it joins pieces directly.
        nameMiddle.Add("'o ");
        nameMiddle.Add(" No ");
        nameMiddle.Add(" Von ");
        nameMiddle.Add(" De");
        nameMiddle.Add(" Le");
        nameMiddle.Add(" of ");
        nameMiddle.Add(", child of ");
        // Name tables are rebuilt in code on every start, replacing any lists assigned on the
        // component.
        nameFirst = new List<string>();
        nameFirst.AddRange(new string[] { "Bura", "Bonte", "Salalfos", "Trandador", "Crosera", "Astrias", "Mocal", "Dacia", "Zumbea", "Finear" });
        nameFirst.AddRange(new string[] { "Copo", "Palfar", "Santror", "Entar", "Incida", "Derr", "Impleba", "Destar", "Hersetana", "Roba" });
        nameFirst.AddRange(new string[] { "Hedicaral", "Reventro", "Vara", "Titivame", "Velare", "Caminalo", "Miscer", "Harimar" });
        nameFirst.AddRange(new string[] { "Bartil", "Atonfil", "Arbir", "Sayucair", "Filiva", "Empico", "Brabia", "Insumatis", "Aluco", "Calmo" });
        nameFirst.AddRange(new string[] { "Velga", "Comuzado", "Sardita", "Subo", "Apario", "Jarzos", "Foga\u00ADntes", "Ascusa", "Chila", "Cornico" });
        nameFirst.AddRange(new string[] { "Eurama", "Pretosta", "Varcar", "Prohibuz", "Resar", "Metud", "Encela", "Entiar", "Asilivir", "Ajudo" });
        nameFirst.AddRange(new string[] { "Cama", "Gatorania", "Rapara", "Procente", "Gubciol", "Roaicaque", "Coneara", "Batos", "Trio" });
        nameFirst.AddRange(new string[] { "Chayonco", "Rectar", "Veliote", "Hipal", "Subjuer", "Embro", "Alanto", "Alio", "Emulzada", "Colaroa" });
        nameFirst.AddRange(new string[] { "Trobetra", "Firincor", "Morzacila", "Natosena", "Metora", "Potazar", "Preesa", "Folua", "Pita" });
        nameFirst.AddRange(new string[] { "Alea", "Distrar", "Gertio", "Unicoa", "Dera\u00ADa", "Tripor", "Abora", "Brar", "Desunalar", "Grantana" });
        nameFirst.AddRange(new string[] { "Podas", "Obsor", "Lamel", "Despiao", "Inadobio", "Blanicar", "Conalo", "Corla\u00ADa", "Drifial", "Calio" });
        nameFirst.AddRange(new string[] { "Contar", "Emia", "Matido", "Destaln", "Plutbor", "Dicandio", "Medoco", "aşlto", "Popiria", "Peindoro" });
        nameFirst.AddRange(new string[] { "Singea", "Abiaoniz", "Pastro", "Senesada", "Inador", "Eusca", "Procero", "Canteria", "Foredora" });
        nameFirst.AddRange(new string[] { "Balludel", "Lombaca", "Destentar", "Guano", "Freteca", "Calpacia", "Radomel", "Eruero", "Extra" });
        nameFirst.AddRange(new string[] { "Herraz", "Antar", "Aclia", "Raznal", "Calian", "Retorta", "Audia", "Perno", "Enciaga", "Acuba" });
        nameFirst.AddRange(new string[] { "Facinada", "Alhaz", "Hibduso", "Ganerme", "Renadola", "Ferita", "Pariga", "Descuco", "Vargurar" });
        nameFirst.AddRange(new string[] { "Tral", "Vejadorar", "Emadecuna", "Coneo", "Anestacha", "Cora", "Filiz", "Praltiona", "Pinealia" });
        nameFirst.AddRange(new string[] { "Morcamia", "Salgazo", "Aclable", "Estal", "Plandaon", "Erevier", "Aprer", "Permar", "Bilinco" });
        nameFirst.AddRange(new string[] { "Antora", "Vero", "Sablar", "Subero", "Ventadir", "Rembadear", "Impear", "Conjinga", "Ruidora" });
        nameFirst.AddRange(new string[] { "Golizar", "Aisgar", "Ilicos", "Pientea", "Vesa", "Anujil", "Actadonaln", "Comer", "Caraş", "Tora", "Mojo" });
        nameFirst.AddRange(new string[] { "Astiso", "Terosar", "Triasis", "Serana", "Anadumer", "Bratico", "Aretana", "Traer", "Centir" });
        nameFirst.AddRange(new string[] { "Sayalca", "Colitro", "Quijament", "Miciteral", "Terr", "Folada", "Maucio", "Toladefo", "Atosiso" });
        nameFirst.AddRange(new string[] { "Rojosa", "Alesoco", "Ativadora", "Petaje", "Rego", "Desta", "Pros", "Olfora", "Prombo", "Durque" });
        nameFirst.AddRange(new string[] { "Febetar", "Aprotaro", "Loseno", "Palicia", "Hojactaco", "Mola", "Invidaca", "Desaulo", "Emporfe" });
        nameFirst.AddRange(new string[] { "Almonsil", "Tealrtema", "Ajicar", "Fralefea", "Quimache", "Usuno", "Alar", "Somoqueta", "Intoral" });
        nameFirst.AddRange(new string[] { "Terearima", "Impameno", "Propo", "Falana", "Espar", "Deseja", "Antarta", "Chique", "Albajos" });
        nameFirst.AddRange(new string[] { "Sazonco", "Heticer", "Conio", "Sameneo", "Alesta", "Desar", "Proa\u00ADsia", "Conicica", "Trasto", "Mera" });
        nameFirst.AddRange(new string[] { "Trizar", "Posalo", "Mormen", "Molleco", "Conemba", "Topea", "Asiquis", "Despeda", "Peresa", "Apres" });
        nameFirst.AddRange(new string[] { "Soma", "Remiena", "Pajadora", "Maraş", "Picancia", "Barama", "Carago", "Esplinos", "aotnotar", "Vato" });
        nameFirst.AddRange(new string[] { "Escora\u00ADa", "Machant", "Coxialnora", "Enconotar", "Resbaro", "Morismena", "Pertitor", "Lezur" });
        nameFirst.AddRange(new string[] { "Sepense", "Jabruida", "Escaecena", "Desena", "Amaotina", "Hido", "Viradobis", "Albola", "Letala" });
        nameFirst.AddRange(new string[] { "Apul", "Derita", "Entete", "Nadinfa", "Olio", "Gotonta", "Elaofagola", "Remoseco", "Fa\u00ADadorio" });
        nameFirst.AddRange(new string[] { "Frana", "Candacialn", "Irretos", "Cladad", "Alpeda", "Nemple", "Macedoxa", "Tarabuj", "Cenamio" });
        nameFirst.AddRange(new string[] { "Escomia", "Espador", "Saque", "Contider", "Deco", "Alhol", "Comes", "Desfeno", "Palio", "Vocona" });
        nameFirst.AddRange(new string[] { "Befamola", "Engosta", "Amparica", "Intrina", "Divir", "Ineguces", "Dentapo", "Postar", "Inquilla" });
        nameFirst.AddRange(new string[] { "Escriar", "Deseceo", "Blara\u00AD", "Mantabia", "Regitor", "Milimino", "Aluisa", "Exales", "Critas" });
        nameFirst.AddRange(new string[] { "Prear", "Espo", "Foidreo", "Antro", "Helgar", "Cascia", "Eyanda", "Varohez", "Adreo", "Catira" });
        nameFirst.AddRange(new string[] { "Conata", "Escula", "Tije", "Embeda", "Abserio", "Cespameno", "Sarbe", "Cabe", "Aficar", "Destona" });
        nameFirst.AddRange(new string[] { "Falo", "Litud", "Escota", "Distier", "Cuenadora", "Disectre", "Altir", "Divisona", "Conano" });
        nameFirst.AddRange(new string[] { "Desfre", "Conadora", "Bagicar", "Varteno", "Jarajil", "Indenear", "Autalcio", "Aliata", "Otera" });
        nameFirst.AddRange(new string[] { "Deudor", "Teta", "Carinar", "Comogo", "Impeptier", "Arresta", "Mudetro", "Fanado", "Modacra" });
        nameFirst.AddRange(new string[] { "Alabana", "Insgua", "Insicorco", "Harialpto", "Sevara", "Papea", "Innumoto", "Decluer", "Prealver" });
        nameFirst.AddRange(new string[] { "Pegotrio", "Citacinea", "Ahordemio", "Gavecho", "Fasaidama", "Eucar", "Turador", "Silas", "Remer" });
        nameFirst.AddRange(new string[] { "Rajuza", "Galtamo", "Hidrate", "Elegue", "Esgramo", "Boqui", "Pandeliz", "Paniemo", "Cona", "Banero" });
        nameFirst.AddRange(new string[] { "Derio", "Diva", "Modrala", "Deseno", "Aprol", "Baroloro", "Descar", "Ciase", "Desparza", "Jadadosa" });
        nameFirst.AddRange(new string[] { "Pindero", "Nablar", "Prio", "Docialtud", "Promagios", "Galablar", "Cleva\u00AD", "Camente", "Arrepter" });
        nameFirst.AddRange(new string[] { "Abonas", "Alba", "Meditoria", "Cetica", "Desaya", "Frendria", "Chaver", "Tapino", "Orecesmo" });
        nameFirst.AddRange(new string[] { "Atecos", "Ensilara", "Epito", "Micado", "Guaranfla", "Parecudo", "Antea", "Fiapia", "Alga", "Carino" });
        nameFirst.AddRange(new string[] { "Desatir", "Girgogo", "Desquenac", "Impar", "Prasense", "Ardima", "Vellient", "Defago", "Paşblo" });
        nameFirst.AddRange(new string[] { "Actolable", "Untague", "Pirango", "Deleta", "Buharo", "Desula", "Opuzne", "Prismel", "Gleca" });
        nameFirst.AddRange(new string[] { "Sucanana", "Golon", "Sujatier", "Mirar", "Copelto", "Reto", "Despira", "Atadista", "Apata\u00ADfia" });
        nameFirst.AddRange(new string[] { "Tradural", "Terpeso", "Laguelar", "Faresta", "Puncarca", "Embilor", "Bradora", "Acinal" });
        nameFirst.AddRange(new string[] { "Jarenar", "Marsora", "Cuadoreo", "Metenteta", "Capacela", "Lonablana", "Contentis", "aoleado" });
        nameFirst.AddRange(new string[] { "Vicanto", "Seria", "Arfe", "Joyar", "Luborma", "Estuir", "Adecomar", "Gobiar", "Alinas", "Reptina" });
        nameFirst.AddRange(new string[] { "Cablada", "Traro", "Mogia", "Boduga", "Navir", "Encialn", "Agacima", "Arroveren" });
        nameFirst.AddRange(new string[] { "Retresa", "Dianza", "Frudo", "Robebio", "Madabia", "Conveno", "Gretaln", "Deshol", "Noso" });
        nameFirst.AddRange(new string[] { "Ronastrol", "Enrido", "Lacio", "Cuara\u00AD", "Prodro", "Solor", "Orialn", "Volar", "Urustazo", "Pera\u00ADa" });
        nameFirst.AddRange(new string[] { "Ruplotir", "Destis", "Varesar", "Apadazar", "Carflir", "Ulcontro", "Caoceles", "Peradurar" });
        nameFirst.AddRange(new string[] { "Sanguelo", "Chacha", "Desuro", "Pronador", "Bonda", "Antera", "Trionvial", "Casado", "Inesena" });
        nameFirst.AddRange(new string[] { "Bente", "Estanse", "Alifachi", "Ba\u00ADficia", "Lebrase", "Puladuz", "Aprogo", "Robaridar", "Difoteo" });
        nameFirst.AddRange(new string[] { "Toria", "Extre", "Cejiso", "Mosimar", "Parido", "Chagron", "Ateriel", "Anutir", "Gracer", "Viva" });
        nameFirst.AddRange(new string[] { "Llapical", "Nectar", "Escora", "Jona\u00ADsia", "Descril", "Ventagar", "Explizca", "Infera" });
        nameFirst.AddRange(new string[] { "Saoruchada", "Rifina", "Planteto", "Cote", "Intir", "Aciandor", "Espeadora", "Vita", "Asflomo" });
        nameFirst.AddRange(new string[] { "Recepos", "Torito", "Diadecola", "Desemboe", "Mastrodir", "Meroguo", "Ponaos", "Paptica" });
        nameFirst.AddRange(new string[] { "Robrica", "Mador", "Alborpor", "Suela", "Galsa", "Sarair", "Englio", "Amba", "Plulo", "Rabrar" });
        nameFirst.AddRange(new string[] { "Caznela", "Tigue", "Limiena", "Rechitara", "Trotaga", "Centora", "Caramea", "Cueta", "Jalica" });
        nameFirst.AddRange(new string[] { "Remplo", "Fitmo", "Desepieno", "Anable", "Escaria", "Esconar", "Yuganisar", "Cascoa", "Reverma" });
        nameFirst.AddRange(new string[] { "Caralnio", "Cojimia", "Salpitura", "Aptar", "Parecha", "Mixa\u00ADnero", "Anclo", "Suctir", "Guismo" });
        nameFirst.AddRange(new string[] { "Alactatol", "Zagidrafo", "Faldo", "Redoros", "Escatalo", "Envial", "Insar", "Ensicata", "Apalloir" });
        nameFirst.AddRange(new string[] { "Bucaro", "Atortala", "Aserteto", "Suble", "Deheta", "Teraldilar", "Cuata", "Duaje", "Subios" });
        nameFirst.AddRange(new string[] { "Proligir", "Escinda", "Inca", "Vinadrome", "Estatis", "Gran", "Samembuyo", "Cenda", "Beba", "Coblir" });
        nameFirst.AddRange(new string[] { "Manermor", "Mundicio", "Ranilla", "Denogma", "Almo", "Adier", "Cayormir", "Piense", "Cantora" });
        nameFirst.AddRange(new string[] { "Para\u00AD", "Comente", "Carea", "Xila", "Depote", "Desfemar", "Apola", "Aldad", "Optero", "Litatica" });
        nameFirst.AddRange(new string[] { "Flesca", "Maliso", "Cladonsor", "Coria", "Remiente", "Cara", "Cropa\u00ADto", "Ofismas", "Porte" });
        nameFirst.AddRange(new string[] { "Bruntano", "Asente", "Desapia", "Acluno", "Diaspa", "Vaicuer", "Acablo", "Vactramol", "Centanal" });
        nameFirst.AddRange(new string[] { "Pento", "Pecimo", "Caleica", "Trago", "Pitar", "Utalfer", "Crillono", "Boqu", "Trimbo", "Bentro", "Dena" });
        nameFirst.AddRange(new string[] { "Soca", "Deseo", "Diajoyer", "Quima", "Ensaco", "Bagar", "Floginzos", "Mamentir", "Cajor", "Isluca" });
        nameFirst.AddRange(new string[] { "Encador", "Rajuna", "Marsilo", "Socora", "Miligar", "Deste", "Ardama", "Zamena", "Turocar", "Bituma" });
        nameFirst.AddRange(new string[] { "Acara\u00AD", "Penca", "Otertil", "Cebar", "Sitatada", "Troimal", "Embrea", "Perdil", "Anhaz", "Tamajada" });
        nameFirst.AddRange(new string[] { "Eslada", "Tolvorca", "Asperia", "Triungor", "Nempa", "Cangentuo", "Zardiza", "Enfia", "Bulana" });
        nameFirst.AddRange(new string[] { "Homateo", "Sompuda", "Ornostus", "Empro", "Conerto", "Noblar", "Amarsar", "Tregnal", "Baltuo" });
        nameFirst.AddRange(new string[] { "Cacibuno", "Impa", "Marazo", "Noch", "Espa", "Atatud", "Maliates", "Quintro", "Aguisa", "Trero" });
        nameFirst.AddRange(new string[] { "Deceo", "Fuelar", "Ausitora", "Incuana\u00ADa", "Alarido", "Palognar", "Caro", "Azoldea", "Masi", "Hisamo" });
        nameFirst.AddRange(new string[] { "Estrusa", "Trabo", "Boter", "Pomansior", "Segrapa", "Simolios", "Fompos", "Soturado", "Golaln" });
        nameFirst.AddRange(new string[] { "Coneraba", "Cena", "Derajo", "Cosara", "Desgo", "Calisono", "Collada", "Antrar", "Anar", "Pejerbos" });
        nameFirst.AddRange(new string[] { "Alfar", "Atazo", "Redorfor", "Acadoveca", "Desca", "Jabonge", "Trase", "Pando", "Deindaso", "Choc" });
        nameFirst.AddRange(new string[] { "Gaonte", "Adizo", "Caudar", "Pirava", "Triama", "Damadera", "Sentrar", "Chilian", "Juguero", "Media" });
        nameFirst.AddRange(new string[] { "Enadoma", "Camenco", "Abonero", "Cepedora", "Formico", "Fruez", "Caneado", "Cegivar", "Leor" });
        nameFirst.AddRange(new string[] { "Picama", "Lamento", "Siala", "Cinte", "Disgacro", "Abuela", "Adverta", "Contico", "Desnidrus" });
        nameFirst.AddRange(new string[] { "Friucite", "Bola\u00ADtir", "Profalnia", "Bayote", "Infrana", "Tirlanca", "Ajuey", "Galiana", "Asaormia" });
        nameFirst.AddRange(new string[] { "Bauso", "Trametura", "Morante", "Monsul", "Trizador", "Bacor", "Aflujo", "Efinar", "Trar", "Reletis" });
        nameFirst.AddRange(new string[] { "Bufumendo", "Jaene", "Mata", "Ajeliclio", "Escajo", "Galler", "Iluya", "Excula", "Embre", "Panuta" });
        nameFirst.AddRange(new string[] { "Andamisar", "Espago", "Exerde", "Hasular", "Bolla", "Lical", "Cedo", "Deluno", "Fruentas", "Embrio" });
        nameFirst.AddRange(new string[] { "Taniliso", "Exaga", "Inderar", "Bora", "Recaos", "Atera\u00ADfeno", "Fresbos", "Encobaltil", "Contil" });
        nameFirst.AddRange(new string[] { "Malilor", "Pariger", "Camizamen", "Traniso", "Conabili", "Flacial", "Taticar", "Zamento" });
        nameFirst.AddRange(new string[] { "Selusa", "Pegia", "Ariena", "Salega", "Zancha", "Desililla", "Artina", "Cabao", "Vulsao", "Ruteamia" });
        nameFirst.AddRange(new string[] { "Iteada", "Roma", "Bermir", "Oliabo", "Cosate", "Caracia", "Deflogo", "Morra", "Olor", "Dista", "Algazo" });
        nameFirst.AddRange(new string[] { "Dolumbor", "Anotambo", "Restez", "Condia", "Soberil", "Inco", "Eticajada", "Desbano", "Isor" });
        nameFirst.AddRange(new string[] { "Sudora", "Ilintroe", "Rangayer", "Espera", "Bollosto", "Pelentona", "Desivamen", "Ventola" });
        nameFirst.AddRange(new string[] { "Desinar", "Enco", "Conestis", "Tronida", "Envita", "Solvar", "Andora", "Goyar", "Lontro" });
        nameFirst.AddRange(new string[] { "Rediadina", "Bral", "Cizo", "Destro", "Abiquea", "Cambre", "Vasacia", "Sobrigeno", "Castrea" });
        nameFirst.AddRange(new string[] { "Promba", "Filtas", "Memeneo", "Moneo", "Sosato", "Flazono", "Encidua", "Facia", "Undenta\u00ADa" });
        nameFirst.AddRange(new string[] { "Grudica", "Vilaln", "Paradado", "Demen", "Esferar", "Bonfa", "Corro", "Empeca", "Educer", "Encora" });
        nameFirst.AddRange(new string[] { "Resa", "Entalea", "Gabador", "Evanties", "Laxora", "Humo", "Auganil", "Pupus", "Arranzol" });
        nameFirst.AddRange(new string[] { "Borronie", "Acorona", "Procepe", "Lubo", "Dismarra", "Alcamio", "Desa", "Aviantano", "Filejina" });
        nameFirst.AddRange(new string[] { "Nefagor", "Rible", "Septisa", "Coseco", "Bolizar", "Rizada", "Sondeo", "Sumado", "Barr", "Plosaran" });
        nameFirst.AddRange(new string[] { "Cuijalora", "Vizaco", "Hiplea", "Quinian", "Asinciena", "Frida", "Pladala", "Harear", "Alumano" });
        nameFirst.AddRange(new string[] { "Porrequis", "Ictado", "Sugina", "Manzar", "Fesamo", "Japay", "Amuncimar", "Lonsus", "Sagabo", "Repa" });
        nameFirst.AddRange(new string[] { "Croplemo", "Ahidera\u00ADa", "Afonespo", "Osteartel", "Hextura", "Pidad", "Recelina", "Grapio" });
        nameFirst.AddRange(new string[] { "Cootemen", "Canjeamar", "Tera\u00ADmeneo", "Malcadad", "Tuer", "Suistir", "Glablador", "Poripapa" });
        nameFirst.AddRange(new string[] { "Ventor", "Cenexubia", "Incompera", "Coluvidum", "Aundintro", "Recto", "Protadoro", "Almontoso" });
        nameFirst.AddRange(new string[] { "Sobajo", "Padurove", "Asocrena", "Obeseo", "Lloresaje", "Gualos", "Barroble", "Resacio" });
        nameFirst.AddRange(new string[] { "Dulanus", "Sigistros", "Cabolo", "Pavora", "Buriano", "Zumadicar", "Levoir", "Cazadola", "Mella" });
        nameFirst.AddRange(new string[] { "Monarife", "Naco", "Enmudar", "Contro", "Malical", "Querida", "Demeno", "Lealliz", "Enegate" });
        nameFirst.AddRange(new string[] { "Balitar", "Morcha", "Esco", "Enguarta", "Testorre", "Calo", "Manspea", "Desamo", "Rapreo", "Sa\u00ADnos" });
        nameFirst.AddRange(new string[] { "Parr", "Peder", "Rabelado", "Restedo", "Lacar", "Yayala", "Manstera", "Matud", "Repena", "Chap" });
        nameFirst.AddRange(new string[] { "Armir", "Vispa", "Emparar", "Areno", "Clever", "Supuno", "Liblosa", "Pertua", "Desco", "Mones", "Prosa" });
        nameFirst.AddRange(new string[] { "Conduco", "Hipulo", "Embuz", "Desrasta", "Sarista", "Temiena", "Preso", "Banco", "Inmonar", "Atato" });
        nameFirst.AddRange(new string[] { "Descato", "Engerio", "Divo", "Fufra", "Parda", "Fila", "Bastivo", "Berino", "Quich", "Incidad", "Lumir" });
        nameFirst.AddRange(new string[] { "Onte", "Zaprata", "Rayana", "Alia", "Expeo", "Ostar", "Dimpes", "Cativicia", "Isigingia", "Fluzaln" });
        // Last-name parts, used alone by pattern 3 and after a first name by patterns 1 and 2.
        nameLast = new List<string>();
        nameLast.AddRange(new string[] { "Buda", "Chis", "Mosidama", "Bustro", "Depuelador", "Tra\u00ADsticarle", "Aricadosiana" });
        nameLast.AddRange(new string[] { "Caba\u00ADfenciez", "Puntaqueado", "Exasconte", "Diososlux", "Fistordiar", "Nesforar" });
        nameLast.AddRange(new string[] { "Empreadereo", "Tolcador", "Mamialtito", "Creclea", "Tedor", "Devinimifera", "Afrillazadi" });
        nameLast.AddRange(new string[] { "Desnadora", "Sobamena", "Cubdor", "Medomine", "Cantiscar", "Inmoneo", "Sanadorir", "Livinerea" });
        nameLast.AddRange(new string[] { "Rocaico", "Porborgo", "Feteor", "Pera\u00ADtisera\u00ADdo", "Equida", "Libleala", "Consida", "Culticerito" });
        nameLast.AddRange(new string[] { "Oponefar", "Desta", "Sopecentir", "Alcamieto", "Antidor", "Boausaladua", "Inhabos", "Mojadama" });
        nameLast.AddRange(new string[] { "Dudadora", "Marlo", "Volverum", "Abellados", "Abitunfial", "Comia", "Magnadortis", "Cero" });
        nameLast.AddRange(new string[] { "Palvea", "Emparal", "Gigono", "Flumbal", "Dismadorino", "Rehez", "Tonimalna", "Desditada" });
        nameLast.AddRange(new string[] { "Licantica", "Aistralptara", "Cebio", "Meserizara", "Alquinador", "Demaciana", "Antepe" });
        nameLast.AddRange(new string[] { "Carditro", "Nomasaco", "Rontanco", "Insatua", "Resa", "Molio", "Honea", "Calgujada", "Tentogro" });
        nameLast.AddRange(new string[] { "Mahumbia", "Procamenar", "Manido", "Aucera\u00ADtibel", "Precurta", "Angesper", "Condeo" });
        nameLast.AddRange(new string[] { "Turdadurnal", "Artal", "Exorter", "Dertaco", "Destro", "Inciangra", "Sasmiegue", "Rentar" });
        nameLast.AddRange(new string[] { "Regrar", "Agondribo", "Veno", "Mujo", "Elenidar", "Cularal", "Pituritatel", "Epiago", "Sumia" });
        nameLast.AddRange(new string[] { "Apeciar", "Aperarina", "Holica", "Vacianio", "Desa", "Duenala\u00AD", "Espitortor", "Altapinebar" });
        nameLast.AddRange(new string[] { "Replor", "Botempa", "Conca", "Mentico", "Abdica", "Enferma", "Cramiero", "Aver", "Lucaterco" });
        nameLast.AddRange(new string[] { "Nerogorel", "Almienal", "Alentrudatar", "Tueseadora", "Aboesajar", "Casidiodar" });
        nameLast.AddRange(new string[] { "Tradornera", "Embronsta", "Diosatalle", "Enfultamio", "Judama\u00ADpesa", "Adicia", "Panzableto" });
        nameLast.AddRange(new string[] { "Para", "Arrerjona", "Cortena", "Enjelerios", "Muretez", "Corticadura", "Revidimeno" });
        nameLast.AddRange(new string[] { "Despacilio", "Bezuete", "Linchetad", "Rebagaja", "Pluntama", "Santana", "Embrahol" });
        nameLast.AddRange(new string[] { "Ostinauga", "Tora", "Barmente", "Atiar", "Trudo", "Rastacia", "Palibo", "Avera\u00ADfica", "Posarreda" });
        nameLast.AddRange(new string[] { "Plervasa\u00AD", "Cadorticuz", "Altitimier", "Sorruda", "Azaguja", "Oremola", "Navamenaco" });
        nameLast.AddRange(new string[] { "Manujana", "Peosto", "Toliguay", "Fropistocal", "Alpanchar", "Perrado", "Contenteca", "Ligimos" });
        nameLast.AddRange(new string[] { "Camitar", "Facialdresta", "Otonerol", "Cachacian", "Invismo", "Coricipale", "Caminarima" });
        nameLast.AddRange(new string[] { "Gantreo", "Conadora", "Espejo", "Canestror", "Aremense", "Arreardamen", "Raintana", "Icositis" });
        nameLast.AddRange(new string[] { "Estompa", "Esturifor", "Amoriporta", "Evivido", "Cerca", "Marleatar", "Conopiduda" });
        nameLast.AddRange(new string[] { "Egenioleo", "Salidor", "Jinunzar", "Deconas", "Matifa", "Mimo", "Calpor", "Melervidera" });
        nameLast.AddRange(new string[] { "Entezosime", "Silar", "Lablavo", "Ilegorzacisa", "Dismolvente", "Espujo", "Antafada" });
        nameLast.AddRange(new string[] { "Malnitas", "Conmacines", "Boriano", "Flamino", "Enzando", "Destis", "Conero", "Adelogonca" });
        nameLast.AddRange(new string[] { "Libarritos", "Conduansadio", "Sabadamaria", "Viospan", "Encuplar", "Caondura", "Bastico" });
        nameLast.AddRange(new string[] { "Tanaca", "Atorteptoso", "Sopia", "Basiter", "Alatoteme", "Baipeo", "Entorbos", "Liraliciada" });
        nameLast.AddRange(new string[] { "Entuaje", "Nina\u00ADlo", "Gazador", "Supereo", "Geso", "Valergo", "Trentica", "Ladosentaca", "Contar" });
        nameLast.AddRange(new string[] { "Pularantente", "Pricaba", "Acohograda", "Lacialnina", "Maciso", "Mertadorgada" });
        nameLast.AddRange(new string[] { "Farrotandras", "Escar", "Azudicaria", "Diliabos", "Espoca", "Cauz", "Andamia", "Nateamene" });
        nameLast.AddRange(new string[] { "Conadgro", "Cantonicospo", "Crear", "Conacia", "Mandera", "Fidad", "Algando", "Ergadrina" });
        nameLast.AddRange(new string[] { "Teradora", "Engel", "Manaosifa", "Excospir", "Chame", "Peraoptoso", "Trasengial", "Guanedero" });
        nameLast.AddRange(new string[] { "Conarica", "Condributo", "Jautivacono", "Asaterectar", "Galmota\u00ADn", "Catar", "Supa" });
        nameLast.AddRange(new string[] { "Aneaganilo", "Desranalar", "Vinutuero", "Desmenflero", "Vinador", "Hidayosimia" });
        nameLast.AddRange(new string[] { "Guelefinama", "Modanguera", "Artacantena", "Predadulo", "Repiareo", "Albangabo", "Doconaje" });
        nameLast.AddRange(new string[] { "Carino", "Lastarda", "Anadorus", "Espesola\u00AD", "Visiliona", "Innume", "Repe", "Recular" });
        nameLast.AddRange(new string[] { "Desendada", "Humboso", "Malayar", "Esegamentro", "Paspeonjara\u00AD", "Zahumnispor", "Alealrterca" });
        nameLast.AddRange(new string[] { "Ejer", "Camidamiajo", "Borrite", "Pentervero", "Asnersis", "Sobusilo", "Permana\u00AD", "Brea", "Trona" });
        nameLast.AddRange(new string[] { "Aplinco", "Intolan", "Ceganopa", "Manzoidrio", "Caribo", "Decinio", "Sall", "Brercha", "Coorma" });
        nameLast.AddRange(new string[] { "Pagrafico", "Azalidabaro", "Omieno", "Sayuda\u00ADgana", "ambrio", "Costrisa", "Morantir" });
        nameLast.AddRange(new string[] { "Abelidado", "Boladoricar", "Amaer", "Descularsar", "Tervengoma", "Halata", "Enrisetel" });
        nameLast.AddRange(new string[] { "Deconarial", "Desorninio", "Lumetara", "Fajidaventar", "Destarigua", "Debo", "Guatameno" });
        nameLast.AddRange(new string[] { "Glumar", "Irlidego", "Tricajeria", "Traduriniso", "Lacicaba\u00AD", "Expunaminera", "Trecerabe" });
        nameLast.AddRange(new string[] { "Hidandir", "Fermamena", "Reticar", "Potano", "Pribiso", "Conzador", "Sobidamino", "Proe" });
        nameLast.AddRange(new string[] { "Nevanseado", "Solegue", "Paştraco", "Uviamedo", "Azar", "Falajadora", "Mentruca", "Mala" });
        nameLast.AddRange(new string[] { "Distornador", "Nosigablado", "Brismo", "Enadorco", "Hera\u00ADfez", "Crescocamo", "Desguntes" });
        nameLast.AddRange(new string[] { "Antruco", "Pronsente", "Ila\u00ADsitantar", "Seteo", "Destarsumpre", "Albelo", "Carnear", "Concomo" });
        nameLast.AddRange(new string[] { "Detrez", "Fatiblanos", "Conrita", "Chipe", "Enjisa", "Ciguidamonio", "Holidante", "Calaojipsi" });
        nameLast.AddRange(new string[] { "Abunte", "Barrentanca", "Estratido", "Hueta", "Colicia", "Loblaquerne", "Trofa\u00ADsta\u00ADn", "Certera" });
        nameLast.AddRange(new string[] { "Inficancol", "Gratidaca", "Vedir", "Escuadrio", "Copolladent", "Basongera", "Desa\u00ADlamieluz" });
        nameLast.AddRange(new string[] { "Fuecenuz", "Ludita", "Sotimientor", "Apalpo", "Decia", "Telataotis", "Endedamien", "Abadora" });
        nameLast.AddRange(new string[] { "Albilizal", "Amarione", "Corar", "Rematir", "Torre", "Avisteo", "Torta", "Egraviabe", "Tuizacar" });
        nameLast.AddRange(new string[] { "Cicaa\u00ADstar", "Centresa", "Nivir", "Enjurico", "Combeble", "Esladorapol", "Comultibio" });
        nameLast.AddRange(new string[] { "Abstagado", "Azontadoler", "Calexo", "Postra\u00ADa", "Nautalia", "Frullerseos", "Pornadaco" });
        nameLast.AddRange(new string[] { "Ganguriculo", "Herespe", "Sexidordad", "Filtiza", "Libihez", "Brentrea", "Acomar", "Atrinela" });
        nameLast.AddRange(new string[] { "Zamiero", "Excente", "Aminior", "Blagragua", "Disema", "Atrillas", "Celada", "Silinagulla" });
        nameLast.AddRange(new string[] { "Nompara", "Iludayora", "Ciricalhumor", "Tarantrios", "Agrucidera", "Enfurar", "Bajerta" });
        nameLast.AddRange(new string[] { "Fusitan", "Legamunt", "Calo", "Achotorpar", "Ajamero", "Pernandor", "Imbrele", "Combocuar" });
        nameLast.AddRange(new string[] { "Quejanateren", "Joricar", "Blaxiblisia", "Gigatir", "Inquaoctos", "Nemonoso", "Tuyentro" });
        nameLast.AddRange(new string[] { "afismarga", "Receporitor", "Densalaos", "Firohemel", "Readola", "Hipera\u00ADlo", "Inconar", "Escosa" });
        nameLast.AddRange(new string[] { "Bucopavo", "Revantar", "Estimido", "Matacaba", "Abajealo", "Deslar", "Curguo", "Apospa" });
        nameLast.AddRange(new string[] { "Clinostica", "Arrinillader", "Jablega", "Gociabuse", "Cordizmente", "Enfaicialpos" });
        nameLast.AddRange(new string[] { "Vasulano", "Becta\u00ADngar", "Albera\u00ADtero", "Desaldental", "Quejermo", "Bera", "Toropredordo" });
        nameLast.AddRange(new string[] { "Ampugabo", "Esterta", "Licieno", "Desicito", "Veideablar", "Escaispeta", "Rentable" });
        nameLast.AddRange(new string[] { "Repreceta", "Geontananto", "Trabijador", "Gavantrio", "Trecosnio", "Ba\u00ADgerinal", "Alio" });
        nameLast.AddRange(new string[] { "Urta\u00ADlorquao", "Casadar", "Espreno", "Dienteal", "Arros", "Temana", "Bobrapreo", "Inhar", "Brimo" });
        nameLast.AddRange(new string[] { "Cumadera\u00ADta", "Desmieda", "Prolatir", "Diosipito", "Parparoxaga", "Cautora", "Escurqua\u00ADmien" });
        nameLast.AddRange(new string[] { "Adver", "Refadorda", "Repado", "Carmos", "Aluma", "Colgonicar", "Repar", "Secenteo", "Balea" });
        nameLast.AddRange(new string[] { "Vente", "Roso", "Mohentrafa", "Sustile", "Galta\u00ADa", "Paterada", "Estajadal", "Escoranga" });
        nameLast.AddRange(new string[] { "Resmularar", "Acantiana", "Perifitisa", "Biria", "Liticayosa", "Bomencancida", "Rosala" });
        nameLast.AddRange(new string[] { "Susivar", "Marocactar", "Calto", "Clora", "Descato", "Roganza", "Comienmora", "Desnamia" });
        nameLast.AddRange(new string[] { "Juboya", "Dortismaza", "Rosialmeo", "Tortor", "Castivia", "Salicama", "Anglosapo", "Enudamena" });
        nameLast.AddRange(new string[] { "Enletud", "Sema", "Papanca", "Marazadonte", "Traca\u00AD", "Cancia", "Alcebosis", "Sinterel" });
        nameLast.AddRange(new string[] { "Ajersola", "Abladizoso", "Avitacazoama", "Cril", "Patadorno", "Casmiengo", "Mosabicia" });
        nameLast.AddRange(new string[] { "Rostrece", "Egionfra", "Cera\u00ADtio", "Abuladaverfa", "Retaiscia", "Decesadorpa", "Alcericatil" });
        nameLast.AddRange(new string[] { "Ahidriantia", "Borre", "Fular", "Ampora", "Destana", "Veriller", "Decimio", "Estrajuque" });
        nameLast.AddRange(new string[] { "Devorez", "Intiva", "Conicar", "Senadora", "Irri", "Anerar", "Divadordir", "Vartialxismo" });
        nameLast.AddRange(new string[] { "Zinacha", "Caravadalo", "Descanada", "Entesnada", "Conoraca", "Erencialpar", "Persoricara" });
        nameLast.AddRange(new string[] { "Entor", "Desara", "Casticadua", "Minadatoma", "Pascaz", "Reposamento", "Temonsus" });
        nameLast.AddRange(new string[] { "Toposabecar", "Trantiver", "Pordito", "Puboidor", "Herastrato", "Rocidosar", "Despe" });
        nameLast.AddRange(new string[] { "Tradorinora", "Isalniciar", "Cana", "Desidad", "Laticadora", "Tacante", "Chiquest", "Bienda" });
        nameLast.AddRange(new string[] { "Navera\u00ADvoro", "Pasametar", "Resolalgicar", "Bunaduz", "Cato", "Prectonea", "Haocasar", "Destud" });
        nameLast.AddRange(new string[] { "Depirarra", "Padoraha\u00AD", "Conadosquida", "Calamer", "Trar", "Doscadum", "Paricar", "Sa\u00ADloteo" });
        nameLast.AddRange(new string[] { "Sallon", "Augentrina\u00ADa", "Ancialogua", "Sabizamaner", "Entedorio", "Socallador", "Hazantel" });
        nameLast.AddRange(new string[] { "Curadunto", "Avencora", "Ortaros", "Proyas", "Remor", "Ovejacir", "Destivis", "Presola\u00ADfica" });
        nameLast.AddRange(new string[] { "Aponer", "Pasconado", "Teonerical", "Anutajo", "Emballosa", "Andestrocero", "Avadolora" });
        nameLast.AddRange(new string[] { "Bergatadrosa", "Lejamen", "Carizadia", "Baridabor", "Execialn", "Fisiso", "Rababliscrio" });
        nameLast.AddRange(new string[] { "Mantardama", "Adrar", "Catanloga", "Contergiseo", "Sajaros", "Gazadona", "Docenconar" });
        nameLast.AddRange(new string[] { "Engrar", "Sinablifica", "Correra", "Rifijes", "Indez", "Arbita", "Semiego", "Cocarme", "Puevena" });
        nameLast.AddRange(new string[] { "Atresausipao", "Emballio", "Cumadola", "Afiarar", "Refornuso", "Lagamendena", "Cocra" });
        nameLast.AddRange(new string[] { "Blotivos", "Audorto", "Borrapave", "Alosansalle", "Triaribere", "Ascatiel", "Pastrismir" });
        nameLast.AddRange(new string[] { "Chibel", "Insurtesona", "Expresa", "Misibinetro", "Paricarrel", "Ta\u00ADmir", "Halicia", "Pajera\u00ADno" });
        nameLast.AddRange(new string[] { "Semiena", "Corlamen", "Perambao", "Cizano", "Cetensisa", "Lanatorgeno", "Acama", "Trallos" });
        nameLast.AddRange(new string[] { "Ventica", "Ligadio", "Enganetor", "Albonantar", "Colescar", "Vertorar", "Alantear" });
        nameLast.AddRange(new string[] { "Mertalatalrio", "Salmantear", "Apladora", "Aresereo", "Albar", "Mujadrazgura", "Abnopuno" });
        nameLast.AddRange(new string[] { "Cuajador", "Convexo", "Redoraz", "Diarcaro", "Poponmento", "Freo", "Tripora", "Escear" });
        nameLast.AddRange(new string[] { "Esflortazo", "Gancifoloso", "Pedor", "Dipia", "Rempa", "Estrecialn", "Traiblador" });
        nameLast.AddRange(new string[] { "Ganosadorar", "Gavanamigo", "Colilland", "Abasompis", "Parona", "Tradorol", "Flotantavar" });
        nameLast.AddRange(new string[] { "Zartarar", "Trantivo", "Bera\u00ADndalmar", "Guijenadres", "Excormo", "Achame", "Dempladimer" });
        nameLast.AddRange(new string[] { "Malealn", "Indora", "Injeruna", "Zuratara\u00ADa", "Orgio", "Calerudir", "Camuramo", "Amoda" });
        nameLast.AddRange(new string[] { "Gargaraso", "Catadarto", "Retatadear", "Calecal", "Impercora", "Tamenio", "Ajolismil" });
        nameLast.AddRange(new string[] { "Desezontril", "Liticamo", "Preo", "Calis", "Injeraln", "Cirienta\u00ADsta", "Sa\u00ADmbrozona", "Calembosa" });
        nameLast.AddRange(new string[] { "Entivida", "Novesayo", "Coaro", "Cesar", "Antrafia", "Drarion", "Volecena", "Trabiotaşn", "Piosa" });
        nameLast.AddRange(new string[] { "Membelar", "Aguar", "Indera", "Tristanadela", "Empiralo", "Otaridor", "Alga", "Cranisamba" });
        nameLast.AddRange(new string[] { "Casitralnito", "Cuaoridaro", "Perehesna", "Legador", "Lemen", "Apalaso", "Almo", "Laxofemona" });
        nameLast.AddRange(new string[] { "Frador", "Extradaln", "Conderval", "Gemazo", "Burapaver", "Joviano", "Helifica", "Guativadeo" });
        nameLast.AddRange(new string[] { "Pantentir", "Trocer", "Comada", "Zarfecaon", "Bodo", "Arbarra", "Prera\u00ADtia", "Culersis" });
        nameLast.AddRange(new string[] { "Prosonderar", "Grospota", "Manchadel", "Nubsicia", "Vacuma", "Marradori", "Compardea", "Reer" });
        nameLast.AddRange(new string[] { "Almaelimia", "Camez", "Refiencia", "Colsar", "Bentiviste", "Desporinel", "Elezapera\u00ADlor" });
        nameLast.AddRange(new string[] { "Alogintrante", "Concha", "Adyuyeras", "Almar", "Argostorlar", "Desble", "Monsaminte", "Espo" });
        nameLast.AddRange(new string[] { "Hable", "Sahmientor", "Almalsimena", "Conjuebador", "Impea", "Manadora", "Meladoso" });
        nameLast.AddRange(new string[] { "Arlacetado", "Huenseo", "Zago", "Emparaca", "Cabero", "Acarista", "Desitana", "Babalfar" });
        nameLast.AddRange(new string[] { "Sonfusico", "Teno", "Accesmente", "Avulamente", "Zursivente", "Sa\u00ADnestrasgar", "Guadapa" });
        nameLast.AddRange(new string[] { "Coma", "Chartado", "Uesmoruidico", "Incialndera\u00ADa", "Camaderbo", "Defanca", "Regancleta" });
        nameLast.AddRange(new string[] { "Finadeces", "Berramienta", "Inflable", "Cimiscrila\u00AD", "Lacar", "Ausama", "Cesconeo" });
        nameLast.AddRange(new string[] { "Demonefear", "Malecialn", "Talma", "Matostindo", "Fogracida", "Cabreasa", "Engico", "Guancidad" });
        nameLast.AddRange(new string[] { "Enlara", "Diliatolea", "Reculgada", "Conificipra", "Filado", "Facialmier", "Entablazalfia" });
        nameLast.AddRange(new string[] { "Vasta", "Cosondamado", "Conadordoria", "Venablar", "Honfran", "Legante", "Notineno" });
        nameLast.AddRange(new string[] { "Toriderana", "Yagra", "Trezma", "Acuenal" });
        // Dungeon word lists. Their sizes also feed the fixed seed below, so adding or removing a
        // word changes every generated dungeon name.
        dungeonFirst = new List<string>();
        dungeonFirst.AddRange(new string[] { "Castle", "Catacomb", "Cave", "Caverns", "Chamber", "Chambers", "Crypt", "Den" });
        dungeonFirst.AddRange(new string[] { "Dungeon", "Grotto", "Hill", "Hills", "Hole", "Keep", "Labyrinth", "Lair", "Mausoleum" });
        dungeonFirst.AddRange(new string[] { "Maze", "Mortuary", "Mount", "Mountain", "Mountains", "Pit", "Quarter", "Realm" });
        dungeonFirst.AddRange(new string[] { "Sewers", "Temple", "Tomb", "Tunnel", "Tunnels", "Vault", "Vaults", "Ways" });
        dungeonMiddle = new List<string>();
        dungeonMiddle.AddRange(new string[] { "Amazing", "Amethyst", "Black", "Boiling", "Brilliant", "Broad", "Brutal", "Chaotic", "Crazy", "Cursed", "Dagger", "Dangerous", "Deadly" });
        dungeonMiddle.AddRange(new string[] { "Decayed", "Deep", "Dire", "Dying", "Emerald", "Eternal", "Evil", "False", "Forgotten", "Ghostly", "Giant", "Great", "Green", "Grizzly" });
        dungeonMiddle.AddRange(new string[] { "Haunted", "Hellish", "Hidden", "Icy", "Infernal", "Jade", "Lawful", "Mighty", "Misty", "Mysterious", "Rancid", "Red", "Rough", "Royal" });
        dungeonMiddle.AddRange(new string[] { "Scary", "Secluded", "Sword", "Tiny", "True", "Twisted", "Uncanny", "Unholy", "Unnamed", "Valiant", "Vicious", "Wailing", "Whispering" });
        dungeonLast = new List<string>();
        dungeonLast.AddRange(new string[] { "Ages", "Bane", "Catastrophe", "Chaos", "Darkness", "Death", "Demons", "Despair", "Destruction", "Devils", "Disease", "Doom", "Emperor", "Eternal Night" });
        dungeonLast.AddRange(new string[] { "Eternity", "Hatred", "Horror", "Illusion", "Insanity", "King", "Lost Souls", "Madness", "Magic", "Might", "Misery", "Mortality", "Nightmares", "No Escape", "Pharaoh" });
        dungeonLast.AddRange(new string[] { "Power", "Ruin", "Screams", "Secrets", "Shadows", "Sorrow", "Spite", "Suffering", "Tyrant", "Wyrm", "Undeath", "Valor", "War", "Winter" });
        dungeonLast.AddRange(new string[] { "Woe", "Worms", "Worry" });

        // mz is set to m.Count before each Add, so it indexes the entry just added.
        int mz = 0;
        m = new List<monsterclass>();
        // Index 0 is a blank entry with only treasure set; GetMonster never selects it.
        m.Add(new monsterclass());
        m[mz].treasure = 1;

        // GetMonster compares each monster's level with its target; the monsters listed here are
        // level 1 or 2.
        mz = m.Count;
        m.Add(new monsterclass());
        m[mz].name = "Skeleton";
        m[mz].level = 2;
        m[mz].ac = 7;
        m[mz].numberOfAttacks = 1;
        m[mz].thac0 = 19;
        m[mz].damageMin = 1;
        m[mz].damageMax = 6;
        m[mz].hpMin = 1;
        m[mz].hpMax = 8;
        m[mz].xp = 65;
        m[mz].treasure = 2;
        m[mz].specialDefense = 0;
        m[mz].specialAttack = 0;
        m[mz].undeadLevel = 1;
        // Only the path string is stored; nothing here loads the picture.
        m[mz].textureName = "Monsters/m00_skeleton";

        mz = m.Count;
        m.Add(new monsterclass());
        m[mz].name = "Spider";
        m[mz].level = 1;
        m[mz].ac = 10;
        m[mz].numberOfAttacks = 1;
        m[mz].thac0 = 20;
        m[mz].damageMin = 1;
        m[mz].damageMax = 3;
        m[mz].hpMin = 1;
        m[mz].hpMax = 3;
        m[mz].xp = 15;
        m[mz].treasure = 0;
        m[mz].textureName = "Monsters/m01_spider";

        mz = m.Count;
        m.Add(new monsterclass());
        m[mz].name = "Snake";
        m[mz].level = 1;
        m[mz].ac = 9;
        m[mz].numberOfAttacks = 1;
        m[mz].thac0 = 20;
        m[mz].damageMin = 1;
        m[mz].damageMax = 3;
        m[mz].hpMin = 1;
        m[mz].hpMax = 2;
        m[mz].xp = 20;
        m[mz].treasure = 0;
        m[mz].textureName = "Monsters/m02_snake";

        mz = m.Count;
        m.Add(new monsterclass());
        m[mz].name = "Insect";
        m[mz].level = 1;
        m[mz].ac = 10;
        m[mz].numberOfAttacks = 1;
        m[mz].thac0 = 19;
        m[mz].damageMin = 1;
        m[mz].damageMax = 3;
        m[mz].hpMin = 1;
        m[mz].hpMax = 2;
        m[mz].xp = 20;
        m[mz].treasure = 0;
        m[mz].textureName = "Monsters/m03_insect";

        mz = m.Count;
        m.Add(new monsterclass());
        m[mz].name = "Bat";
        m[mz].level = 1;
        m[mz].ac = 8;
        m[mz].numberOfAttacks = 1;
        m[mz].thac0 = 20;
        m[mz].damageMin = 1;
        m[mz].damageMax = 2;
        m[mz].hpMin = 1;
        m[mz].hpMax = 2;
        m[mz].xp = 15;
        m[mz].treasure = 0;
        m[mz].textureName = "Monsters/m04_bat";

        mz = m.Count;
        m.Add(new monsterclass());
        m[mz].name = "Spider";
        m[mz].level = 1;
        m[mz].ac = 9;
        m[mz].numberOfAttacks = 1;
        m[mz].thac0 = 20;
        m[mz].damageMin = 1;
        m[mz].damageMax = 3;
        m[mz].hpMin = 1;
        m[mz].hpMax = 3;
        m[mz].xp = 35;
        m[mz].treasure = 0;
        m[mz].textureName = "Monsters/m06_spider";

        mz = m.Count;
        m.Add(new monsterclass());
        m[mz].name = "Cobra";
        m[mz].level = 2;
        m[mz].ac = 8;
        m[mz].numberOfAttacks = 1;
        m[mz].thac0 = 19;
        m[mz].damageMin = 1;
        m[mz].damageMax = 5;
        m[mz].hpMin = 1;
        m[mz].hpMax = 2;
        m[mz].xp = 60;
        m[mz].treasure = 0;
        m[mz].textureName = "Monsters/m07_cobra";

        // Item ids are list positions. GenerateInventory uses ids 1 to 9 directly and UnEquip and
        // ItemEquip single out 1 and 2, so new items belong at the end.
        int ix = 0;
        it = new List<itemclass>();
        ix = it.Count;
        it.Add(new itemclass());
        // The template at id 0 stands for an empty slot. Its zero ac, thac0 and damage mean
        // CharacterUpdate adds nothing for empty slots, whatever flags are set.
        it[ix].name = "0 template";
        it[ix].ac = 0;
        it[ix].thac0 = 0;
        it[ix].damageMin = 0;
        it[ix].damageMax = 0;
        it[ix].spellbook = true;
        it[ix].symbol = true;
        it[ix].helmet = true;
        it[ix].shield = true;
        it[ix].armor = true;
        it[ix].cloak = true;
        it[ix].necklance = true;
        it[ix].ring = true;
        it[ix].weapon = true;
        it[ix].ranged = true;

        // Holy Symbol (id 1) and Spellbook (id 2) carry no stats; they only occupy slot 4.
        ix = it.Count;
        it.Add(new itemclass());
        it[ix].name = "Holy Symbol";
        it[ix].symbol = true;

        ix = it.Count;
        it.Add(new itemclass());
        it[ix].name = "Spellbook";
        it[ix].spellbook = true;

        ix = it.Count;
        it.Add(new itemclass());
        it[ix].name = "Shield";
        it[ix].ac = 1;
        it[ix].shield = true;

        ix = it.Count;
        it.Add(new itemclass());
        it[ix].name = "Leather Armor";
        it[ix].ac = 1;
        it[ix].armor = true;

        ix = it.Count;
        it.Add(new itemclass());
        it[ix].name = "Long Sword";
        it[ix].damageMin = 1;
        it[ix].damageMax = 8;
        it[ix].weapon = true;

        ix = it.Count;
        it.Add(new itemclass());
        it[ix].name = "Bow and Arrows";
        it[ix].damageMin = 1;
        it[ix].damageMax = 6;
        it[ix].ranged = true;

        ix = it.Count;
        it.Add(new itemclass());
        it[ix].name = "Short Sword";
        it[ix].damageMin = 1;
        it[ix].damageMax = 6;
        it[ix].weapon = true;

        ix = it.Count;
        it.Add(new itemclass());
        it[ix].name = "Mace";
        it[ix].damageMin = 1;
        it[ix].damageMax = 6;
        it[ix].weapon = true;

        ix = it.Count;
        it.Add(new itemclass());
        it[ix].name = "Staff";
        it[ix].damageMin = 1;
        it[ix].damageMax = 6;
        it[ix].weapon = true;

        // Built after the item table so its size matches it.
        itemArtTexture = new List<Texture2D>();
        for (int i = 0; i < it.Count; i++)
        {
            // Loads one picture per item from Resources at "Items/it" + id. A missing asset adds a
            // null entry, which keeps the indices aligned.
            itemArtTexture.Add(Resources.Load("Items/it" + i) as Texture2D);
        }

        // The seed comes from table sizes (10 items + 8 monsters + 33 + 54 + 46 dungeon words =
        // 151), so the same 999 dungeon names come out on every launch. Changing any of these
        // sizes changes all of them. The generator stays on this seed until reseeded, as LevelUp,
        // StatRoll and NameGenerator do.
        UnityEngine.Random.seed = it.Count + m.Count + dungeonFirst.Count + dungeonMiddle.Count + dungeonLast.Count;
        for (int i = 0; i < dungeonName.Length; i++)
        {
            // mx is 0 to 4. Case 1 gives "Cave of the Doom", 2 "Doom's Cave", 3 "Icy Cave", 4 "The
            // Icy Cave", and 0 falls to the default "Cave of the Icy Doom".
            int mx = UnityEngine.Random.Range(0, 5);
            switch (mx)
            {
                case 1:
                    dungeonName[i] = dungeonFirst[UnityEngine.Random.Range(0, dungeonFirst.Count)] + " of the " + dungeonLast[UnityEngine.Random.Range(0, dungeonLast.Count)];
                    break;
                case 2:
                    dungeonName[i] = dungeonLast[UnityEngine.Random.Range(0, dungeonLast.Count)] + "'s " + dungeonFirst[UnityEngine.Random.Range(0, dungeonFirst.Count)];
                    break;
                case 3:
                    dungeonName[i] = dungeonMiddle[UnityEngine.Random.Range(0, dungeonMiddle.Count)] + " " + dungeonFirst[UnityEngine.Random.Range(0, dungeonFirst.Count)];
                    break;
                case 4:
                    dungeonName[i] = "The " + dungeonMiddle[UnityEngine.Random.Range(0, dungeonMiddle.Count)] + " " + dungeonFirst[UnityEngine.Random.Range(0, dungeonFirst.Count)];
                    break;
                default:
                    dungeonName[i] = dungeonFirst[UnityEngine.Random.Range(0, dungeonFirst.Count)] + " of the " + dungeonMiddle[UnityEngine.Random.Range(0, dungeonMiddle.Count)] + " " + dungeonLast[UnityEngine.Random.Range(0, dungeonLast.Count)];
                    break;
            }
        }

        // Loads the menu scene last, after all state is ready; DontDestroyOnLoad keeps this object
        // through the switch.
        Application.LoadLevel("menu");
    }
}
