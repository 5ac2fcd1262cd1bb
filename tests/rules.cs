/*
 * The rules that character creation, fights, the character screen, layers and death rest on,
 * through data's own methods after data.Start has set them up, and the checked preferences.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class rules
{
	[Fact]
	public void A_preference_reads_back_and_one_changed_by_hand_reads_as_0_or_empty()
	{
		// A value written with plain PlayerPrefs under the same key fails the encrypted read. The
		// read then yields 0 for an int and an empty string for a string.
		play.Start();
		EncryptedPlayerPrefs.SetInt("characterXP", 1234);
		EncryptedPlayerPrefs.SetString("characterName", "Bura");
		Assert.Equal(1234, EncryptedPlayerPrefs.GetInt("characterXP"));
		Assert.Equal("Bura", EncryptedPlayerPrefs.GetString("characterName"));
		PlayerPrefs.SetString("characterXP", "99999");
		PlayerPrefs.SetString("characterName", "Copo");
		Assert.Equal(0, EncryptedPlayerPrefs.GetInt("characterXP"));
		Assert.Equal(string.Empty, EncryptedPlayerPrefs.GetString("characterName"));
	}

	[Fact]
	public void A_level_up_adds_the_class_die_and_the_endurance_bonus_to_health()
	{
		play.Start();
		data d = play.d;
		// class, endurance, the die's upper bound (excluded), the bonus
		int[][] cases = { new[] { 1, 10, 11, 0 }, new[] { 4, 10, 7, 0 }, new[] { 6, 15, 5, 1 }, new[] { 6, 16, 5, 2 }, new[] { 2, 18, 11, 4 }, new[] { 3, 24, 11, 7 }, new[] { 5, 18, 9, 2 } };
		foreach (int[] c in cases)
		{
			d.characterClass = c[0];
			d.characterEndurance = c[1];
			d.characterLevel = 1;
			d.characterHealthMax = 10;
			d.characterHealth = 3;
			UnityEngine.Random.seed = (int)(Time.time * 10000);
			int roll = UnityEngine.Random.Range(1, c[2]);
			d.LevelUp();
			Assert.Equal(2, d.characterLevel);
			Assert.Equal(1000, d.characterXPNextLevel);
			Assert.Equal(10 + roll + c[3], d.characterHealthMax);
			// Health is set to 3 before the level up, so equality with the new maximum shows that
			// LevelUp also refills health.
			Assert.Equal(d.characterHealthMax, d.characterHealth);
			Assert.Equal(d.characterHealthMax, EncryptedPlayerPrefs.GetInt("characterHealth"));
		}
	}

	[Fact]
	public void Experience_levels_up_at_the_threshold_and_not_before()
	{
		play.Start();
		data d = play.d;
		d.characterLevel = 1;
		d.characterXPNextLevel = 500;
		// With the threshold at 500, 499 XP leaves the level unchanged. The next point reaches 500
		// exactly, levels up and keeps the XP total.
		d.AddXp(499);
		Assert.Equal(1, d.characterLevel);
		d.AddXp(1);
		Assert.Equal(2, d.characterLevel);
		Assert.Equal(500, d.characterXP);
	}

	[Fact]
	public void The_hall_keeps_the_five_best_fallen_heroes_by_experience_in_order()
	{
		play.Start();
		data d = play.d;
		// Eight heroes are added. The hall keeps the five best in descending order, so 10, 0 and 5
		// are dropped. Names are kept in the same order in hallOfFameSt and stored one per index.
		foreach (int xp in new[] { 10, 500, 0, 300, 50, 20, 400, 5 })
		{
			d.characterName = "Hero" + xp;
			d.characterXP = xp;
			d.HallOfHeroes();
		}
		Assert.Equal(new[] { 500, 400, 300, 50, 20 }, d.hallOfFame);
		Assert.StartsWith("Hero400, ", d.hallOfFameSt[1]);
		Assert.StartsWith("Hero20, ", EncryptedPlayerPrefs.GetString("hallOfFameSt4"));
	}

	[Fact]
	public void Items_are_added_once_equipped_in_their_slot_swapped_unequipped_and_dropped()
	{
		play.Start();
		data d = play.d;
		d.characterClassTemp = 1;
		d.GenerateInventory();
		Assert.Equal(new[] { 0, 0, 0, 0, 3, 5, 0, 0 }, d.equipSlot);
		// Item 5 is already equipped and the second 7 is a duplicate, so only 7 and 4 enter the
		// inventory.
		d.ItemAdd(5);
		d.ItemAdd(7);
		d.ItemAdd(7);
		d.ItemAdd(4);
		Assert.Equal(new[] { 7, 4, 0 }, d.inventorySlot[0..3]);
		// Equipping 7 takes it out of the inventory, which shifts 4 to the front, and puts back 5,
		// the item it displaced from slot 5.
		d.ItemEquip(7);
		Assert.Equal(7, d.equipSlot[5]);
		Assert.Equal(new[] { 4, 5, 0 }, d.inventorySlot[0..3]);
		int defense = d.characterDefense;
		d.ItemEquip(4);
		Assert.Equal(4, d.equipSlot[1]);
		Assert.Equal(defense - 1, d.characterDefense);
		// UnEquip takes a slot index. Slot 4 held item 3, which moves to the inventory.
		d.UnEquip(4);
		Assert.Equal(new[] { 5, 3, 0 }, d.inventorySlot[0..3]);
		d.ItemEquip(5);
		Assert.Equal(5, d.equipSlot[4]);
		// ItemDrop takes an item id: 3 was at index 0 and is removed from there.
		d.ItemDrop(3);
		Assert.Equal(new[] { 0, 0 }, d.inventorySlot[0..2]);
		Assert.Equal(0, EncryptedPlayerPrefs.GetInt("inventorySlot0"));
		d.ItemAdd(1);
		// Item 1 replaces 5 in slot 4, and unequipping that slot afterwards leaves item 1 in
		// place.
		d.ItemEquip(1);
		Assert.Equal(5, d.inventorySlot[0]);
		d.UnEquip(4);
		Assert.Equal(1, d.equipSlot[4]);
	}

	[Fact]
	public void A_dungeon_unlocks_once_more_than_three_layers_per_open_dungeon_are_done()
	{
		play.Start();
		data d = play.d;
		d.levelID = 1;
		// From dungeonMax 0, levelID 1 unlocks nothing and levelID 2 unlocks dungeon 1. From
		// dungeonMax 1, levelID 4 unlocks nothing.
		d.Unlock();
		Assert.Equal(0, d.dungeonMax);
		d.levelID = 2;
		d.Unlock();
		Assert.Equal(1, d.dungeonMax);
		Assert.True(d.dungeonUnlocked);
		d.levelID = 4;
		d.Unlock();
		Assert.Equal(1, d.dungeonMax);
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("dungeonMax"));
		// 998 is the last index of the 999 named dungeons, so no further dungeon opens there.
		d.dungeonMax = 998;
		d.levelID = 9999;
		d.Unlock();
		Assert.Equal(998, d.dungeonMax);
	}

	[Fact]
	public void Monsters_are_drawn_up_to_the_level_of_the_layer_and_their_rank()
	{
		play.Start();
		data d = play.d;
		HashSet<int> levels = new HashSet<int>();
		for (int i = 0; i < 100; i++)
		{
			levels.Add(d.m[d.GetMonster(2)].level);
		}
		Assert.Equal(new HashSet<int> { 1 }, levels);
		d.levelID = 3;
		// The set still holds the first draws. The check therefore needs a level-2 monster within
		// 100 draws and nothing above level 2.
		for (int i = 0; i < 100; i++)
		{
			levels.Add(d.m[d.GetMonster(2)].level);
		}
		Assert.Equal(new HashSet<int> { 1, 2 }, levels);
	}
}
