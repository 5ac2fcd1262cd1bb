/*
 * Each job of the game, played through the example's scenes and the stand-in engine with the
 * commands a user types.
 */
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class jobs
{
	[Fact]
	public void J1_the_game_starts_signed_in_on_the_main_menu()
	{
		// Start points PlayerPrefs at a fresh temporary file before booting, so no earlier save
		// exists and the menu cannot offer any Continue entry.
		string menu = play.Start();
		Assert.Contains("[New Character]", menu);
		Assert.Contains("[Hall of Heroes]", menu);
		Assert.Contains("[World map]", menu);
		Assert.DoesNotContain("Continue", menu);
		Assert.True(Social.localUser.authenticated);
		Assert.Equal(999, play.d.dungeonName.Count(n => n.Length > 0));
		Assert.Equal(8, play.d.m.Count);
		// Unity objects convert to false when null or destroyed, so this counts the item textures
		// that are actually present.
		Assert.Equal(10, play.d.itemArtTexture.Count(t => t));
	}

	[Fact]
	public void J2_a_character_is_made_rerolled_and_saved()
	{
		play.Start();
		// Run returns everything printed across all of its commands together, so this check passes
		// if the gender screen appeared at any point in the sequence, not only after the last
		// click.
		Assert.Contains("Select gender", play.Run("click New Character", "click Female", "click Back", "click Female"));
		Assert.Contains("Select class", play.Run("click Elf", "click Coming soon!"));
		string sheet = play.Run("click Ranger");
		Assert.Contains(play.d.characterNameTemp + " | Elf Ranger (Level 1)", sheet);
		Assert.Contains("Inventory: | Bow | Arrows", sheet);
		string art = play.d.characterArtTemp;
		// Strength and dexterity are packed into one number so that a single inequality catches a
		// change in either. For example, strength 12 and dexterity 15 give 1512. This packing
		// stays unambiguous while strength is below 100.
		int strength = play.d.characterStrengthTemp + 100 * play.d.characterDexterityTemp;
		string name = play.d.characterNameTemp;
		play.Run("click Next", "click Reroll", "click New name");
		Assert.NotEqual(art, play.d.characterArtTemp);
		// The redrawn art for a female character still comes from the path that starts with
		// "Characters/f".
		Assert.StartsWith("Characters/f", play.d.characterArtTemp);
		Assert.NotEqual(strength, play.d.characterStrengthTemp + 100 * play.d.characterDexterityTemp);
		Assert.NotEqual(name, play.d.characterNameTemp);
		Assert.Contains("Select class", play.Run("click Back"));
		Assert.Contains("[Enter Dungeon]", play.Run("click Ranger", "click BEGIN"));
		// BEGIN is the step that writes the character to the encrypted preferences, which the next
		// four assertions read back.
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("characterLevel"));
		Assert.Equal(play.d.characterNameTemp, EncryptedPlayerPrefs.GetString("characterName"));
		Assert.True(play.d.characterHealth > 1);
		Assert.Equal(6, EncryptedPlayerPrefs.GetInt("equipSlot5"));
	}

	[Fact]
	public void J3_the_world_map_walks_the_open_dungeons_and_enters_the_one_picked()
	{
		play.Start();
		// dungeonMax is set directly on data before the map opens, so dungeons 0 to 2 can be
		// visited without clearing any layers.
		play.d.dungeonMax = 2;
		string map = play.Run("click World map");
		Assert.Contains("[Enter Dungeon]", map);
		Assert.DoesNotContain("[Prev]", map);
		// While the map is moving between dungeons, the Enter Dungeon button is not shown. It only
		// appears once the move has finished, which the five-second wait allows.
		string moving = play.Run("click Next");
		Assert.DoesNotContain("[Enter Dungeon]", moving);
		string settled = play.Run("wait 5");
		Assert.Contains(play.d.dungeonName[1], settled);
		Assert.Contains("[Enter Dungeon]", settled);
		// The second Next reaches dungeon 2, which is dungeonMax, so there is no Next button
		// there.
		Assert.DoesNotContain("[Next]", play.Run("click Next", "wait 5"));
		play.Run("click Prev", "wait 5");
		// Entering without a character goes to character creation first. After BEGIN, the game
		// enters the dungeon that was picked on the map, and that dungeon is stored as dungeonID.
		Assert.Contains("Select gender", play.Run("click Enter Dungeon"));
		play.NewCharacter("Male", "Dwarf", "Fighter");
		Assert.Contains(play.d.dungeonName[1] + " | Entering layer 1", play.Run("wait 1"));
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("dungeonID"));
	}

	[Fact]
	public void J4_continue_enters_the_saved_layer_after_a_restart()
	{
		play.Fall();
		play.Run("click Ok", "wait 2");
		// The first hero's entry in the hall is saved before a new character and game are played
		// over the same preferences.
		string fallen = play.d.hallOfFameSt[0];
		play.NewCharacter("Female", "Dwarf", "Fighter");
		play.Enter();
		play.Go(play.Exit.x, play.Exit.z);
		play.Run("click Ok", "wait 2");
		string name = play.d.characterName;
		int kills = play.d.achEnemyKilled;
		// Restart boots again over the same preferences file. The menu offers the saved layer, and
		// the kill count read back from storage matches the one held before the restart.
		Assert.Contains("[Continue layer 2]", play.Restart());
		Assert.Equal(kills, play.d.achEnemyKilled);
		Assert.Contains(play.d.dungeonName[0] + " | Entering layer 2", play.Run("click Continue layer 2", "wait 1"));
		Assert.Contains(name + " | Dwarf Fighter", play.Run("click Start", "click Character"));
		// The hall entry from the first game survives both the second character and the restart.
		play.Run("click Exit to menu", "click Yes", "wait 1");
		Assert.Contains(fallen, play.Run("click Hall of Heroes"));
	}

	[Fact]
	public void J5_the_hall_of_heroes_lists_the_fallen_and_opens_the_play_games_views()
	{
		play.Fall();
		play.Run("click Ok", "wait 2");
		string hall = play.Run("click Hall of Heroes");
		Assert.Contains(play.d.characterName + ", Human Fighter (Lv 1)", hall);
		// The leaderboard and achievement views print what was reported to PlayGamesPlatform.
		// ACHIEVEMENT_ID_4 is the id that a kill reports in J10.
		Assert.Contains("LEADERBOARD_ID best 1", play.Run("click Leaderboards"));
		Assert.Contains("ACHIEVEMENT_ID_4 100%", play.Run("click Achievements"));
	}

	[Fact]
	public void J7_a_layer_is_the_same_maze_each_time_with_exit_chest_and_boss()
	{
		play.Start();
		play.NewCharacter("Male", "Human", "Fighter");
		Assert.Contains("Entering layer 1 | Good Luck!", play.Run("click Enter Dungeon", "wait 1"));
		// The maze is serialized as x,z,type triples so that two visits can be compared as plain
		// strings.
		string maze = string.Join(";", play.gl.map.Select(t => t.x + "," + t.z + "," + t.t));
		// A layer has exactly one tile of type 2, which is the exit that play.Exit returns. It
		// starts with two encounters: the type-0 encounter that J12 opens as a chest, followed by
		// the boss.
		Assert.Single(play.gl.map, t => t.t == 2);
		Assert.Equal(2, play.gl.encounter.Count);
		Assert.Equal(0, play.gl.encounter[0].type);
		Assert.EndsWith(" Boss", play.gl.encounter[1].g.name);
		Assert.DoesNotContain("Entering", play.Run("click Start"));
		play.Run("click Character", "click Exit to menu", "click Yes", "wait 1", "click World map");
		play.Enter();
		Assert.Equal(maze, string.Join(";", play.gl.map.Select(t => t.x + "," + t.z + "," + t.t)));
		play.Go(play.Exit.x, play.Exit.z);
		play.Run("click Ok", "wait 2");
		Assert.True(play.gl.encounter.Count > 2);
		// On layer 2, every encounter beyond the first two must start out of the hero's sight.
		// Sees counts a monster as seeing the hero when Physics.Linecast between them hits
		// nothing.
		Assert.All(play.gl.encounter.Skip(2), e => Assert.False(play.Sees(e)));
	}

	[Fact]
	public void J8_the_hero_turns_and_steps_and_walls_block()
	{
		play.Dungeon();
		play.Run("key right", "wait 0.5");
		Assert.Equal(1, play.Facing);
		// Facing east (1) from the start, key up leaves X at 0, so the tile to the east is a wall.
		play.Run("key up", "wait 1");
		Assert.Equal(0, play.X);
		// A click at this screen point turns the hero from east (1) back to north (0).
		play.Run("click 1175 725", "wait 0.5");
		Assert.Equal(0, play.Facing);
		play.Run("key left", "wait 0.5");
		Assert.Equal(3, play.Facing);
		// Facing west (3), a click at this screen point moves the hero one tile forward, from X 0
		// to -1.
		play.Run("click 1350 625", "wait 1");
		Assert.Equal(-1, play.X);
	}

	[Fact]
	public void J9_monsters_that_see_the_hero_close_in_and_attack()
	{
		play.Dungeon();
		// Encounter 1 is the boss. On the first layer it is the only encounter that Foe counts,
		// because the chest has type 0.
		encounterclass boss = play.gl.encounter[1];
		play.Meet(boss);
		Vector3 was = boss.g.transform.position;
		// One Step after the boss sees the hero must bring the boss closer, measured against its
		// position before the step.
		play.Step(boss.x, boss.z);
		Assert.True(Vector3.Distance(boss.g.transform.position, play.gl.player.transform.position) < Vector3.Distance(was, play.gl.player.transform.position));
		int health = play.d.characterHealth;
		// The loop moves toward the boss while no monster is adjacent and otherwise passes the
		// turn with Wait. It ends on the first hit the hero takes.
		while (play.d.characterHealth == health)
		{
			if (play.Foe() < 0)
			{
				play.Step(boss.x, boss.z);
			}
			play.Run("click Wait");
			play.Settle();
		}
		Assert.True(play.Foe() > -1);
		// The damage taken must also be written to the stored characterHealth.
		Assert.Equal(play.d.characterHealth, EncryptedPlayerPrefs.GetInt("characterHealth"));
	}

	[Fact]
	public void J10_a_tap_on_the_monster_next_to_the_hero_fights_it_to_the_death()
	{
		play.Dungeon();
		encounterclass boss = play.gl.encounter[1];
		// Step attacks with J as soon as a monster is adjacent. The loop therefore stops at the
		// first turn on which the boss stands next to the hero.
		while (play.Foe() < 0)
		{
			play.Step(boss.x, boss.z);
		}
		// Trying to walk forward here must not put the hero on the boss's tile.
		play.Run("key up", "wait 1");
		Assert.NotEqual(boss.x + "," + boss.z, play.X + "," + play.Z);
		// Each pass turns toward the adjacent boss and taps its GameObject by name, until its hp
		// reaches 0.
		while (boss.hp > 0)
		{
			play.Face(play.Foe());
			play.Run("tap " + boss.g.name);
			play.Settle();
		}
		// A new hero starts with 0 XP, so after the kill its XP must equal exactly the xp of the
		// boss's monster type.
		Assert.Equal(play.d.m[boss.type].xp, play.d.characterXP);
		Assert.Equal(play.d.characterXP, EncryptedPlayerPrefs.GetInt("characterXP"));
		// The dead boss is removed from the encounter list and its GameObject is destroyed, so the
		// object converts to false.
		Assert.DoesNotContain(boss, play.gl.encounter);
		Assert.False(boss.g);
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("achEnemyKilled"));
		Assert.Contains("ACHIEVEMENT_ID_4", PlayGamesPlatform.Instance.achievements.Keys);
	}

	[Fact]
	public void J11_a_ranger_shoots_a_monster_in_a_clear_line_ahead()
	{
		play.Dungeon("Female", "Elf", "Ranger");
		encounterclass boss = play.gl.encounter[1];
		while (play.gl.playerRanged.emitted == 0 && play.Foe() < 0)
		{
			bool seen = play.Sees(boss);
			int far = (int)Vector3.Distance(boss.g.transform.position, play.gl.player.transform.position);
			// The shot is taken only along a row or column. It also needs a truncated distance
			// from 2 to 5: a distance of 1 means the monster is adjacent, which is left to the
			// melee check.
			if (seen && (boss.x == play.X || boss.z == play.Z) && far > 1 && far < 6)
			{
				// The direction is picked as follows. If the boss has a larger x, the hero faces
				// east (1). If it has a smaller x, west (3). Otherwise the shared x means north
				// (0) if the boss has a larger z, or south (2).
				play.Face(boss.x > play.X ? 1 : (boss.x < play.X ? 3 : (boss.z > play.Z ? 0 : 2)));
				play.Run("click J");
				play.Settle();
			}
			else
			{
				// Seen, the hero falls back toward the start and the monster follows into line.
				play.Step(seen ? 0 : boss.x, seen ? 0 : boss.z);
			}
		}
		Assert.Equal(1, play.gl.playerRanged.emitted);
	}

	[Fact]
	public void J12_a_chest_next_to_the_hero_gives_its_item_once()
	{
		play.Dungeon("Female", "Elf", "Ranger");
		encounterclass chest = play.gl.encounter[0];
		play.Go(chest.x, chest.z);
		string found = play.Run("tap " + chest.g.name);
		Assert.Contains(play.d.it[play.d.inventorySlot[0]].name + " | found!", found);
		// After the found popup is closed, the character sheet prints a button with this position
		// and size.
		Assert.Contains("[ ] 1150,250 140 x 130", play.Run("click Ok", "wait 1", "click Character"));
		Assert.Contains("ACHIEVEMENT_ID_3", PlayGamesPlatform.Instance.achievements.Keys);
		play.Run("click Back");
		// Tapping the opened chest again prints no found popup, and the second inventory slot
		// stays empty, so the item is given only once.
		Assert.DoesNotContain("found!", play.Run("tap " + chest.g.name, "wait 1"));
		Assert.Equal(0, play.d.inventorySlot[1]);
	}

	[Fact]
	public void J13_the_character_screen_pages_equips_unequips_drops_and_exits()
	{
		play.Dungeon();
		string sheet = play.Run("click Character");
		Assert.Contains("Human Fighter (Level 1)", sheet);
		Assert.Contains("Strength | Dexterity", sheet);
		Assert.Contains("\n2\n", play.Run("click >>"));
		Assert.Contains("\n1\n", play.Run("click <<"));
		// This point on the first page moves item 3 out of equip slot 4 and into the first
		// inventory slot.
		play.Run("click 620 515");
		Assert.Equal(new[] { 0, 3 }, new[] { play.d.equipSlot[4], play.d.inventorySlot[0] });
		Assert.DoesNotContain("[Drop]", play.Run("click >>", "click 1220 315", "click <<"));
		Assert.Contains("[Drop]", play.Run("click 1220 315"));
		play.Run("click Equip");
		Assert.Equal(new[] { 3, 0 }, new[] { play.d.equipSlot[4], play.d.inventorySlot[0] });
		// The item is unequipped again, selected and dropped, which empties both its equip slot
		// and its inventory slot.
		play.Run("click 620 515", "click 1220 315", "click Drop");
		Assert.Equal(new[] { 0, 0 }, new[] { play.d.equipSlot[4], play.d.inventorySlot[0] });
		Assert.Contains("[Character]", play.Run("click Back"));
		Assert.Contains("Really exit to menu?", play.Run("click Character", "click Exit to menu"));
		Assert.Contains("[Exit to menu]", play.Run("click No"));
		// Confirming the exit returns to the menu. The game kept in the preferences is offered as
		// Continue layer 1.
		Assert.Contains("[Continue layer 1]", play.Run("click Exit to menu", "click Yes"));
	}

	[Fact]
	public void J14_the_map_view_shows_the_dungeon_and_layer_and_toggles_back()
	{
		play.Dungeon();
		string label = play.d.dungeonName[0] + " | Layer 1";
		// Map toggles. The first click prints the dungeon and layer label, and the second click
		// leaves it out.
		Assert.Contains(label, play.Run("click Map"));
		Assert.DoesNotContain(label, play.Run("click Map"));
	}

	[Fact]
	public void J15_rest_heals_or_a_monster_comes_and_attacks()
	{
		play.Dungeon();
		// Health is set to 1 both in memory and in the stored preference, so the rest outcome is
		// checked in both places.
		play.d.characterHealth = 1;
		EncryptedPlayerPrefs.SetInt("characterHealth", 1);
		int monsters = play.gl.encounter.Count;
		play.Run("click Rest", "wait 2.5");
		// Rest has two outcomes. Either a new encounter appears and attacks from the tile the hero
		// faces, or health returns to the maximum in memory and in storage.
		if (play.gl.encounter.Count > monsters)
		{
			Assert.True(play.gl.attackers > 0 && play.Foe() == play.Facing);
		}
		else
		{
			Assert.Equal(play.d.characterHealthMax, play.d.characterHealth);
			Assert.Equal(play.d.characterHealthMax, EncryptedPlayerPrefs.GetInt("characterHealth"));
		}
	}

	[Fact]
	public void J16_wait_passes_the_turn_to_the_monsters()
	{
		play.Dungeon();
		encounterclass boss = play.gl.encounter[1];
		play.Meet(boss);
		string where = boss.x + "," + boss.z;
		play.Run("click Wait");
		// Right after Wait, the game no longer waits for input while the monsters take their turn.
		// Settle then waits until it does again.
		Assert.False(play.gl.waitForInput);
		play.Settle();
		Assert.NotEqual(where, boss.x + "," + boss.z);
	}

	[Fact]
	public void J17_the_exit_leads_to_the_next_layer_and_opens_the_next_dungeon()
	{
		play.Dungeon();
		play.Go(play.Exit.x, play.Exit.z);
		int xp = play.d.characterXP;
		// Stepping onto the exit prompts for the next layer after a short wait.
		Assert.Contains("Enter next layer?", play.Run("wait 0.1"));
		Assert.Contains("Entering layer 2", play.Run("click Ok", "wait 2"));
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("levelID"));
		// Reaching the exit gives 10 XP, and the new layer number 1 is stored as levelID and
		// reported to the leaderboard.
		Assert.Equal(xp + 10, play.d.characterXP);
		Assert.Equal(1, PlayGamesPlatform.Instance.scores["LEADERBOARD_ID"]);
		play.Run("click Start");
		// Health is raised only in memory, so that the hero survives the second walk.
		play.d.characterHealth = 100;
		play.Go(play.Exit.x, play.Exit.z);
		// Clearing the second layer unlocks dungeon 1. It also stores dungeonMax 1 and reports
		// ACHIEVEMENT_ID_2.
		Assert.Contains(play.d.dungeonName[1] + " unlocked!", play.Run("click Ok", "wait 2"));
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("dungeonMax"));
		Assert.Contains("ACHIEVEMENT_ID_2", PlayGamesPlatform.Instance.achievements.Keys);
		play.Run("click Start", "click Character", "click Exit to menu", "click Yes", "wait 1");
		Assert.Contains("Entering layer 3 | Good Luck!", play.Run("click Continue layer 3", "wait 2"));
	}

	[Fact]
	public void J18_a_fallen_hero_enters_the_hall_and_the_game_returns_to_the_menu()
	{
		// The boss waits beside the exit and strikes the hero who steps onto it.
		play.Dungeon();
		tileclass exit = play.Exit;
		// These are the floor tiles one step from the exit, using Manhattan distance. The test
		// places the boss on the first of them and the hero on the second.
		tileclass[] beside = play.gl.map.FindAll(t => t.t == 1 && Mathf.Abs(t.x - exit.x) + Mathf.Abs(t.z - exit.z) == 1).ToArray();
		encounterclass boss = play.gl.encounter[1];
		boss.x = beside[0].x;
		boss.z = beside[0].z;
		boss.g.transform.position = new Vector3(boss.x, 0, boss.z);
		play.gl.player.transform.position = new Vector3(beside[1].x, 0, beside[1].z);
		// Toward runs a breadth-first search out from the exit. The neighbour of the hero that is
		// the exit itself has distance 0, so the hero turns to face it.
		play.Face(play.Toward(exit.x, exit.z));
		play.d.characterHealth = 1;
		// With 1 health, the boss's strike as the hero steps onto the exit is fatal.
		play.d.characterDefense = 100;
		string struck = play.Run("key up", "wait 2");
		Assert.Contains("Game Over", struck);
		// The death ends the move, so the next-layer prompt never appears and levelID stays 0.
		Assert.DoesNotContain("Enter next layer?", struck);
		play.Run("click Ok", "wait 2");
		Assert.Equal(0, EncryptedPlayerPrefs.GetInt("levelID"));
		// Fall starts a new game over fresh preferences and plays until the hero dies on layer 2.
		play.Fall();
		Assert.Contains("Game Over", play.Run("wait 0.1"));
		Assert.Equal(0, EncryptedPlayerPrefs.GetInt("characterIsReady"));
		// The fallen hero is marked as not ready in storage, and its XP heads the hall.
		Assert.Equal(play.d.characterXP, play.d.hallOfFame[0]);
		string menu = play.Run("click Ok", "wait 2");
		Assert.Contains("[New Character]", menu);
		Assert.DoesNotContain("Continue", menu);
	}

	[Fact]
	public void J19_level_ups_chests_kills_and_layers_reach_play_games()
	{
		play.Start();
		play.NewCharacter("Female", "Elf", "Ranger");
		// XP is set one below the 500 threshold that the experience rule uses. The 10 XP from the
		// exit then crosses it.
		play.d.characterXP = 499;
		play.Enter();
		encounterclass chest = play.gl.encounter[0];
		play.Go(chest.x, chest.z);
		play.Run("tap " + chest.g.name, "click Ok");
		play.Go(play.Exit.x, play.Exit.z);
		play.Run("click Ok", "wait 2", "click Start", "click Character", "click Exit to menu", "click Yes", "wait 1", "click Hall of Heroes");
		// Both views are printed into one string, so each id may come from either view.
		string views = play.Run("click Achievements", "click Leaderboards");
		foreach (string id in new[] { "ACHIEVEMENT_ID_1", "ACHIEVEMENT_ID_3", "ACHIEVEMENT_ID_4", "ACHIEVEMENT_ID_5", "LEADERBOARD_ID best 1" })
		{
			Assert.Contains(id, views);
		}
	}
}
