/*
 * Draws the main menu with immediate-mode GUI and steps players through character creation, the
 * hall of heroes and a world-map dungeon picker. The popup field decides which screen OnGUI draws.
 * SpecButton both draws each button and, on the frame it is clicked, changes popup or acts.
 * Choices go into the Temp fields of the shared data component and reach the live fields and
 * encrypted preferences only when SaveChar runs. Update eases the map view toward the selected
 * dungeon, and OnGUI offers entry once the view has settled.
 */
using UnityEngine;

public class menulogic : MonoBehaviour
{
	/// <summary>
	/// Shared data component found in Awake; every screen reads the character, name and dungeon
	/// tables it holds.
	/// </summary>
	private data d;

	public GUISkin mySkin;
	/// <summary>
	/// Screen width and height in pixels, refreshed at the start of each OnGUI; every layout helper
	/// divides them into a 16 by 8 grid.
	/// </summary>
	private int sW;	
	private int sH;	
	private int screenMode;
	private float fadeTime;
	private int fade;
	private int zoomlevel;
	public Texture2D black;
	public Texture2D map;
	public Texture2D map_door;

	/// <summary>
	/// Background pieces drawn by OnGUI at indices 0 to 4.
	/// </summary>
	public Texture2D[] artwork;
	/// <summary>
	/// Overlays laid over buttons; SpecButton uses only indices 0 and 2.
	/// </summary>
	public Texture2D[] artworkButton;
	/// <summary>
	/// Current screen: 0 main menu, 1 gender, 2 race, 3 class, 4 character sheet, 5 hall of heroes,
	/// 6 world map.
	/// </summary>
	private int popup;
	private Texture2D characterArtTexture;
	/// <summary>
	/// Portrait number within the current gender's set, starting at 1; -1 makes ArtUpdate pick one
	/// at random.
	/// </summary>
	private int characterArtID;
	/// <summary>
	/// Dungeon selected on the map; the Prev and Next buttons keep it between 0 and d.dungeonMax.
	/// </summary>
	private int dungeon;
	/// <summary>
	/// Top-left texture coordinate the map view shows now, and the one it eases toward.
	/// </summary>
	private Vector2 dungeonCoords;
	private Vector2 dungeonCoordsNew;
	/// <summary>
	/// Set when Enter Dungeon is pressed with no character, so BEGIN goes straight into the game
	/// instead of back to the map.
	/// </summary>
	private bool mapSelected;

	/// <summary>
	/// Looks up the data object in Awake, so d is already set when Start runs.
	/// </summary>
	void Awake()
	{
		d = GameObject.Find("data").GetComponent<data>();
	}

	void Start()
	{
		// The key list is assigned before RollStats and before any preference write in this class,
		// so SaveChar and the map buttons can rely on it.
		EncryptedPlayerPrefs.keys = new string[] { "KEY_PLACEHOLDER_0", "KEY_PLACEHOLDER_1", "KEY_PLACEHOLDER_2", "KEY_PLACEHOLDER_3", "KEY_PLACEHOLDER_4" };
		// Resetting to -1 makes ArtUpdate, reached through RollStats, choose a random portrait.
		characterArtID = -1;
		RollStats();
		
		// The map opens on the last saved dungeon, and the view starts there instead of easing in.
		dungeon = d.dungeonID;
		// Example: dungeon 0 gives (0, 0.1); dungeon 1 gives about (0.184, 0.054).
		dungeonCoordsNew = new Vector2(dungeon/10f+Mathf.Sin(dungeon)/10f, Mathf.Cos(dungeon)/10f);
		dungeonCoords = dungeonCoordsNew;
	}

	void Update()
	{
		// Recomputed every frame because the Prev and Next buttons change dungeon directly.
		dungeonCoordsNew = new Vector2(dungeon/10f+Mathf.Sin(dungeon)/10f, Mathf.Cos(dungeon)/10f);
		// Each frame the view covers a deltaTime fraction of the remaining distance, so it slows
		// near the target; at 60 frames per second that is about 1.7 percent per frame. Movement
		// stops below 0.0098, just under the 0.01 that OnGUI needs before it shows the door, so a
		// settled view passes that test.
		if (Vector2.Distance(dungeonCoords, dungeonCoordsNew) > 0.0098f)
		{
			dungeonCoords = Vector2.Lerp(dungeonCoords, dungeonCoordsNew, Time.deltaTime);
		}
	}

	/// <summary>
	/// Copies each Temp choice into its live character field and writes it under its own preference
	/// key. It then restarts progression at level 0 with no XP and a maximum health of 1. LevelUp
	/// and GenerateInventory are called only after these reset values are stored.
	/// </summary>
	void SaveChar()
	{
		d.levelID = 0;
		EncryptedPlayerPrefs.SetInt("levelID", d.levelID);
		d.characterIsReady = 1;
		EncryptedPlayerPrefs.SetInt("characterIsReady", d.characterIsReady);

		d.characterGender = d.characterGenderTemp;
		EncryptedPlayerPrefs.SetInt("characterGender", d.characterGender);
		d.characterRace = d.characterRaceTemp;
		EncryptedPlayerPrefs.SetInt("characterRace", d.characterRace);
		d.characterClass = d.characterClassTemp;
		EncryptedPlayerPrefs.SetInt("characterClass", d.characterClass);
		d.characterName = d.characterNameTemp;
		EncryptedPlayerPrefs.SetString("characterName", d.characterName);
		d.characterStrength = d.characterStrengthTemp;
		EncryptedPlayerPrefs.SetInt("characterStrength", d.characterStrength);
		d.characterDexterity = d.characterDexterityTemp;
		EncryptedPlayerPrefs.SetInt("characterDexterity", d.characterDexterity);
		d.characterEndurance = d.characterEnduranceTemp;
		EncryptedPlayerPrefs.SetInt("characterEndurance", d.characterEndurance);
		d.characterIntelligence = d.characterIntelligenceTemp;
		EncryptedPlayerPrefs.SetInt("characterIntelligence", d.characterIntelligence);
		d.characterWisdom = d.characterWisdomTemp;
		EncryptedPlayerPrefs.SetInt("characterWisdom", d.characterWisdom);
		d.characterCharisma = d.characterCharismaTemp;
		EncryptedPlayerPrefs.SetInt("characterCharisma", d.characterCharisma);
		d.characterArt = d.characterArtTemp;
		EncryptedPlayerPrefs.SetString("characterArt", d.characterArt);

		d.characterXP = 0;
		EncryptedPlayerPrefs.SetInt("characterXP", d.characterXP);
		d.characterLevel = 0;
		EncryptedPlayerPrefs.SetInt("characterLevel", d.characterLevel);
		d.characterXPNextLevel = 0;
		EncryptedPlayerPrefs.SetInt("characterXPNextLevel", d.characterXPNextLevel);
		d.characterHealthMax = 1;
		EncryptedPlayerPrefs.SetInt("characterHealthMax", d.characterHealthMax);
		d.characterHealth = d.characterHealthMax;
		EncryptedPlayerPrefs.SetInt("characterHealth", d.characterHealth);

		d.LevelUp();
		d.GenerateInventory();
	}

	/// <summary>
	/// Runs on start and after every race or class pick, so name, stats and portrait are redrawn
	/// for the current choices, with ArtUpdate last.
	/// </summary>
	void RollStats() {
		d.NameUpdate();
		d.NameGenerator();
		d.StatRoll();
		ArtUpdate();
	}

	/// <summary>
	/// Builds a portrait path from characterArtID and the Temp gender, then loads it. Male
	/// portraits are numbered 1 to 2 and female 1 to 5. Random.Range with int bounds excludes the
	/// upper bound, so adding 1 yields exactly that range. Prev and Next may step out of range, and
	/// the id wraps here: female 5 plus one becomes 1, and 1 minus one becomes 5.
	/// </summary>
	void ArtUpdate() {
		int artM = 2;
		int artF = 5;
		
		// Seeding from elapsed time makes calls at different moments draw differently.
		Random.seed = (int)(Time.time*10000f);
		if (d.characterGenderTemp == 1) {
			if (characterArtID == -1) {
				characterArtID = Random.Range(0, artM)+1;
			} else {
				if (characterArtID < 1) {
					characterArtID = artM;
				}
				if (characterArtID > artM) {
					characterArtID = 1;
				}
			}
			d.characterArtTemp = "Characters/m"+characterArtID.ToString();
		}
		if (d.characterGenderTemp == 2) {
			if (characterArtID == -1) {
				characterArtID = Random.Range(0, artF)+1;
			} else {
				if (characterArtID < 1) {
					characterArtID = artF;
				}
				if (characterArtID > artF) {
					characterArtID = 1;
				}
			}
			d.characterArtTemp = "Characters/f"+characterArtID.ToString();
		}
		// If the gender is neither 1 nor 2, the previous path is loaded again unchanged;
		// Resources.Load returns null when nothing is at the path, leaving no portrait texture.
		characterArtTexture = Resources.Load(d.characterArtTemp) as Texture2D;
	}

	/// <summary>
	/// Grid units become pixels through sW/16 and sH/8, both integer divisions. On 1920 by 1080 a
	/// cell is 120 by 135 pixels, so SpecBox(5, 0.75, 5.75, 6.5) covers Rect(600, 101.25, 690,
	/// 877.5). Text size is 6 percent of screen height, 64 at 1080.
	/// </summary>
	void SpecBox(float x, float y, float w, float h)
	{
		GUIStyle box = new GUIStyle("box");
		box.fontSize = (int)(sH*0.06f);
		GUI.Box(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), string.Empty, box);
	}

	/// <summary>
	/// Draws text as a label in a grid rect. The anchor a runs clockwise from 1 upper right to 8
	/// upper center, and any other value centers the text.
	/// </summary>
	void SpecText(float x, float y, float w, float h, string tx, int a)
	{
		GUIStyle box = new GUIStyle("box");
		GUIStyle label = new GUIStyle("label");
		box.fontSize = (int)(sH*0.06f);
		label.fontSize = (int)(sH*0.06f);
		
		switch (a) {
			case 1: 
				box.alignment = TextAnchor.UpperRight;
				label.alignment = TextAnchor.UpperRight;
			break;
			case 2: 
				box.alignment = TextAnchor.MiddleRight;
				label.alignment = TextAnchor.MiddleRight; 
			break;
			case 3: 
				box.alignment = TextAnchor.LowerRight;
				label.alignment = TextAnchor.LowerRight; 
			break;
			case 4: 
				box.alignment = TextAnchor.LowerCenter;
				label.alignment = TextAnchor.LowerCenter; 
			break;
			case 5: 
				box.alignment = TextAnchor.LowerLeft;
				label.alignment = TextAnchor.LowerLeft; 
			break;
			case 6: 
				box.alignment = TextAnchor.MiddleLeft;
				label.alignment = TextAnchor.MiddleLeft;
			break;
			case 7: 
				box.alignment = TextAnchor.UpperLeft;
				label.alignment = TextAnchor.UpperLeft; 
			break;
			case 8: 
				box.alignment = TextAnchor.UpperCenter;
				label.alignment = TextAnchor.UpperCenter; 
			break;
			default: 
				box.alignment = TextAnchor.MiddleCenter;
				label.alignment = TextAnchor.MiddleCenter; 
			break;
		}
		GUI.Label(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), tx, label);
	}

	/// <summary>
	/// Stretches the chosen overlay over a grid rect; it is called after GUI.Button, so the texture
	/// sits on top of the button.
	/// </summary>
	void ButtonArtwork(float x, float y, float w, float h, int id)
	{
		GUI.DrawTexture(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), artworkButton[id], ScaleMode.StretchToFill);
	}

	/// <summary>
	/// Draws the button for id and reacts in the same call, because GUI.Button returns true only
	/// during the OnGUI event of the click. Every case then lays an artworkButton overlay over the
	/// same rect. An id with no case draws nothing.
	/// </summary>
	void SpecButton(float x, float y, float w, float h, int id)
	{
		GUIStyle button = new GUIStyle("button");
		button.fontSize = (int)(sH*0.06f);

		switch (id) {
			case 1: 
				// Continue is hidden, overlay included, until a character has been saved.
				if (d.characterIsReady < 1) {
					return;
				}
				// Shows the saved layer counting from 1, so levelID 0 reads as layer 1.
				if (GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), "Continue layer "+(d.levelID+1), button)) {
					Application.LoadLevel("ingame");
				}
				ButtonArtwork(x, y, w, h, 2);
				break;
			case 2: 
				if (GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), "Hall of Heroes", button)) {
					popup = 5;
				}
				ButtonArtwork(x, y, w, h, 2);
				break; 
			case 3: 
				if (GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), "World map", button)) {
					popup = 6;
				}
				ButtonArtwork(x, y, w, h, 2);
				break;
			case 4: 
				if (GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), "New Character", button)) {
					popup = 1;
				}
				ButtonArtwork(x, y, w, h, 2);
				break;
			case 5: 
				if (GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), "Guildhouse", button)) {
				}
				ButtonArtwork(x, y, w, h, 2);
			break;
			case 6: 
				if (GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), "Male", button)) {
					// Clearing the portrait id makes the next ArtUpdate pick at random from the
					// new gender's set.
					d.characterGenderTemp = 1;
					characterArtID = -1;
					popup = 2;
				}
				ButtonArtwork(x, y, w, h, 0);
				break;
			case 7: 
				if (GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), "Female", button)) {
					d.characterGenderTemp = 2;
					characterArtID = -1;
					popup = 2;
				}
				ButtonArtwork(x, y, w, h, 0);
				break;
			case 8: 
				if (GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), "Back", button)) {
					popup = 0;
				}
				ButtonArtwork(x, y, w, h, 0);
				break;
			case 9: 
				if (GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), "Human", button)) {
					d.characterRaceTemp = 1;
					// RollStats runs after the race is stored, so the redraw sees the new value.
					RollStats();
					popup = 3;
				}
				ButtonArtwork(x, y, w, h, 2);
				break;
			case 10: 
				if (GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), "Elf", button)) {
					d.characterRaceTemp = 2;
					RollStats();
					popup = 3;
				}
				ButtonArtwork(x, y, w, h, 2);	
				break;
			case 11: 
				if (GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), "Dwarf", button)) {
					d.characterRaceTemp = 3;
					RollStats();
					popup = 3;
				}
				ButtonArtwork(x, y, w, h, 2);
				break;
			case 12: 
				if (GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), "Halfling", button)) {
					d.characterRaceTemp = 4;
					RollStats();
					popup = 3;
				}
				ButtonArtwork(x, y, w, h, 2);
				break;
			case 13: 
				if (GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), "Half-elf", button)) {
					d.characterRaceTemp = 5;
					RollStats();
					popup = 3;
				}
				ButtonArtwork(x, y, w, h, 2);
				break;
			case 14: 
				if (GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), "Half-orc", button)) {
					d.characterRaceTemp = 6;
					RollStats();
					popup = 3;
				}
				ButtonArtwork(x, y, w, h, 2);
				break;
			case 15: 
				if (GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), "Back", button)) {
					popup = 1;
				}
				ButtonArtwork(x, y, w, h, 0);
				break;
			case 16: 
				if (GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), "Fighter", button)) {
					d.characterClassTemp = 1;
					RollStats();
					popup = 4;
				}
				ButtonArtwork(x, y, w, h, 2);
				break;
			case 17: 
				if (GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), "Ranger", button)) {
					d.characterClassTemp = 2;
					RollStats();
					popup = 4;
				}
				ButtonArtwork(x, y, w, h, 2);
				break;
			case 18: 
				// Half alpha dims the unavailable class buttons, and their click result is
				// ignored. The color is restored so that later controls draw normally.
				GUI.color = new Color(1f,1f,1f,0.5f);
				GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), "Coming soon!", button);
				GUI.color = new Color(1f,1f,1f,1f);
				ButtonArtwork(x, y, w, h, 2);
				break;
			case 19: 
				GUI.color = new Color(1f,1f,1f,0.5f);
				GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), "Coming soon!", button);
				GUI.color = new Color(1f,1f,1f,1f);
				ButtonArtwork(x, y, w, h, 2);
				break;
			case 20: 
				GUI.color = new Color(1f,1f,1f,0.5f);
				GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), "Coming soon!", button);
				GUI.color = new Color(1f,1f,1f,1f);
				ButtonArtwork(x, y, w, h, 2);
				break;
			case 21: 
				GUI.color = new Color(1f,1f,1f,0.5f);
				GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), "Coming soon!", button);
				GUI.color = new Color(1f,1f,1f,1f);
				ButtonArtwork(x, y, w, h, 2);
				break;
			case 22: 
				if (GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), "Back", button)) {
					popup = 2;
				}
				ButtonArtwork(x, y, w, h, 0);
				break;
			case 23: 
				if (GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), "Back", button)) {
					popup = 3;
				}
				ButtonArtwork(x, y, w, h, 0);
				break;
			case 24: 
				if (GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), "Reroll", button)) {
					// Rerolls only the stats; the name and portrait stay.
					d.StatRoll();
				}
				ButtonArtwork(x, y, w, h, 0);
				break;
			case 25: 
				if (GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), "Prev", button)) {
					characterArtID -= 1;
					ArtUpdate();
				}
				ButtonArtwork(x, y, w, h, 0);
				break;
			case 26: 
				if (GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), "Next", button)) {
					characterArtID += 1;
					ArtUpdate();
				}
				ButtonArtwork(x, y, w, h, 0);
				break;
			case 27: 
				if (GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), "BEGIN", button)) {
					// The character is saved on both paths. mapSelected is set only by Enter
					// Dungeon without a character.
					SaveChar();
					if (mapSelected) {
						d.dungeonID = dungeon;
						EncryptedPlayerPrefs.SetInt("dungeonID", dungeon);
						Application.LoadLevel("ingame");
					} else {
						popup = 6;
					}
				}
				ButtonArtwork(x, y, w, h, 2);
				break;
			case 28: 
				if (GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), "New name", button)) {
					d.NameGenerator();
				}
				ButtonArtwork(x, y, w, h, 0);
				break;
			case 29:
				if (GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), "Leaderboards", button)) {
					UnityEngine.Social.ShowLeaderboardUI();
				}
				ButtonArtwork(x, y, w, h, 2);
				break;
			case 30:
				if (GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), "Achievements", button)) {
					UnityEngine.Social.ShowAchievementsUI();
				}
				ButtonArtwork(x, y, w, h, 2);
				break;
			case 31:
				if (GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), "Prev", button)) {
					// Prev cannot take dungeon below 0, and OnGUI also hides it at 0.
					if (dungeon > 0) {
						dungeon--;
					}
				}
				ButtonArtwork(x, y, w, h, 0);
				break;
			case 32:
				if (GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), "Next", button)) {
					// Next has no bound here; OnGUI draws it only while dungeon is below
					// d.dungeonMax, which caps the index.
					dungeon++;
				}
				ButtonArtwork(x, y, w, h, 0);
				break;
			case 33:
				if (GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), "Enter Dungeon", button)) {
					// With no character, entering starts creation and remembers the map choice.
					// Otherwise the dungeon is entered from its first level, and both values are
					// saved before the scene loads.
					if (d.characterIsReady < 1) {
						popup = 1;
						mapSelected = true;
					} else {
						d.levelID = 0;
						d.dungeonID = dungeon;
						EncryptedPlayerPrefs.SetInt("dungeonID", dungeon);
						EncryptedPlayerPrefs.SetInt("levelID", 0);
						Application.LoadLevel("ingame");
					}
				}
				ButtonArtwork(x, y, w, h, 2);			
				break;
		}
	}

	void OnGUI()
	{
		// Screen size is read again on each call so the grid follows any size change. The fixed
		// artwork is drawn first, so the screen chosen by popup draws over it.
		GUI.skin = mySkin;
		sW = Screen.width;
		sH = Screen.height;

		GUI.DrawTexture(new Rect(0, 0, sW/3, sH/3), artwork[0], ScaleMode.StretchToFill);
		GUI.DrawTexture(new Rect(sW/16*2, sH/8*0, sW/16*0.1f, sH/8*8.5f), artwork[1], ScaleMode.StretchToFill);
		GUI.DrawTexture(new Rect(sW/16*1, sH/8*0, sW/16*4, sH/8*4), artwork[2], ScaleMode.StretchToFill);		
		GUI.DrawTexture(new Rect(sW/16*2, sH/8*0.25f, sW/16*6, sH/8*1), artwork[3], ScaleMode.StretchToFill);
		GUI.DrawTexture(new Rect(sW/16*1, sH/8*2.25f, sW/16*4, sH/8*0.75f), artwork[3], ScaleMode.StretchToFill);
		GUI.DrawTexture(new Rect(sW/16*7.5f, sH/8*0.2f, sW/16*5.5f, sH/8*3.5f), artwork[4], ScaleMode.StretchToFill);		

		if (popup == 0) {

			SpecBox(5f, 0.75f, 5.75f, 6.5f);
			SpecButton(5.75f, 1f, 4.5f, 1.1f, 4);
			SpecButton(5.75f, 2.25f, 4.5f, 1.1f, 1);
			SpecButton(5.75f, 3.5f, 4.5f, 1.1f, 2);
			SpecButton(5.75f, 4.75f, 4.5f, 1.1f, 3);

		}
		if (popup == 1) {
			SpecBox(3.5f, 2.25f, 8.75f, 3f);
			SpecText(5f, 2.5f, 5.75f, 6.5f, "Select gender", 8);
			SpecButton(4f, 4f, 3f, 1f, 6);
			SpecButton(9f, 4f, 3f, 1f, 7);
			SpecButton(0.5f, 7f, 2f, 1f, 8);
		}
		if (popup == 2) {
			SpecBox(2.75f, 1f, 10.25f, 6f);
			SpecText(5f, 1.5f, 5.75f, 6.5f, "Select race", 8);
			SpecButton(3.5f, 2.5f, 4f, 1f, 9);
			SpecButton(8.5f, 2.5f, 4f, 1f, 10);
			SpecButton(3.5f, 4f, 4f, 1f, 11);
			SpecButton(8.5f, 4f, 4f, 1f, 12);
			SpecButton(3.5f, 5.5f, 4f, 1f, 13);
			SpecButton(8.5f, 5.5f, 4f, 1f, 14);
			SpecButton(0.5f, 7f, 2f, 1f, 15);
		}
		if (popup == 3) {
			SpecBox(2.75f, 1f, 10.25f, 6f);
			SpecText(5f, 1.5f, 5.75f, 6.5f, "Select class", 8);
			SpecButton(3.5f, 2.5f, 4f, 1f, 16);
			SpecButton(8.5f, 2.5f, 4f, 1f, 17);
			SpecButton(3.5f, 4f, 4f, 1f, 18);
			SpecButton(8.5f, 4f, 4f, 1f, 19);
			SpecButton(3.5f, 5.5f, 4f, 1f, 20);
			SpecButton(8.5f, 5.5f, 4f, 1f, 21);
			SpecButton(0.5f, 7f, 2f, 1f, 22);
		}
		if (popup == 4) {
			// The character sheet covers the whole 16 by 8 grid.
			SpecBox(0, 0, 16, 8);
			SpecBox(4f, 1f, 8f, 1.25f);
			SpecBox(0.25f, 2.65f, 4.25f, 3.5f);
			SpecBox(6f, 2.65f, 4.25f, 3.5f);
			SpecBox(11.5f, 2.65f, 4.25f, 3.5f);
			
			GUI.DrawTexture(new Rect(sW/16*6.7f, sH/8*2.85f, sW/16*3, sH/8*3.2f), characterArtTexture);
			SpecText(3f, 1f, 9.75f, 1.5f, string.Empty+d.characterNameTemp+"\n"+d.cRaceTx+" "+d.cClassTx+" (Level 1)", 8);
			SpecText(0.5f, 2.75f, 3f, 10f, "Strength\nDexterity\nEndurance\nIntelligence\nWisdom\nCharisma", 7);
			SpecText(2.5f, 2.75f, 2f, 10f, string.Empty+d.characterStrengthTemp+"\n"+d.characterDexterityTemp+"\n"+d.characterEnduranceTemp+"\n"+d.characterIntelligenceTemp+"\n"+d.characterWisdomTemp+"\n"+d.characterCharismaTemp+string.Empty, 1);
			SpecText(11.75f, 2.85f, 3.75f, 3.1f, "Inventory:\n"+d.startingInventory, 7);
			
			SpecButton(0.25f, 7f, 2f, 1f, 23);
			SpecButton(2.75f, 7f, 2f, 1f, 24);
			SpecButton(6f, 7f, 2f, 1f, 25);
			SpecButton(8.5f, 7f, 2f, 1f, 26);
			SpecButton(11.5f, 7f, 4.5f, 1f, 27);
			SpecButton(12.5f, 1.25f, 3.5f, 1f, 28);
		}

		if (popup == 5) {
			SpecBox(1, 1, 14, 6);
			SpecBox(5f, 1.25f, 5.75f, 1f);
			SpecText(5f, 1.5f, 5.75f, 6.5f, "Hall of Heroes", 8);
			
			// Each hall entry goes on its own half-row; a slot whose value is 0 or less is skipped
			// and leaves a gap.
			for (int i = 0; i < d.hallOfFame.Length; i++) {
				if (d.hallOfFame[i] > 0) {
					SpecText(1.5f, 2.5f+i*0.5f, 13f, 6.5f, d.hallOfFameSt[i], 8);
				}
			}
			SpecButton(3.5f, 5.5f, 4f, 1f, 29);
			SpecButton(8.5f, 5.5f, 4f, 1f, 30);
			SpecButton(0.5f, 7f, 2f, 1f, 8);
		}
		if (popup == 6) {
			SpecBox(1, 1, 14, 6);
			// The whole map is drawn first. A window 0.2 wide and 0.1 tall in texture space,
			// starting at dungeonCoords, is then stretched over the same rect to show a zoomed
			// part. Example: dungeon 0 shows texture x from 0 to 0.2 and y from 0.1 to 0.2.
			Rect rMap = new Rect(sW/16*1.25f, sH/8*1.25f, sW/16*13.5f, sH/8*5.5f);
			GUI.DrawTexture(rMap, map);
			GUI.DrawTextureWithTexCoords(rMap, map, new Rect(dungeonCoords.x, dungeonCoords.y, 0.2f, 0.1f));
			
			// The door, the Enter Dungeon button and the dungeon name appear only once the view
			// has settled within 0.01 of its target.
			if (Vector2.Distance(dungeonCoords, dungeonCoordsNew) < 0.01f) {
				Rect rSplash = new Rect(sW/16*7.25f, sH/8*3.5f, sW/16*1.5f, sH/8*1f);
				GUI.DrawTexture(rSplash, map_door);
				SpecButton(5f, 1, 6f, 1.5f, 33);
				SpecBox(3f, 5.5f, 10, 1f);
				SpecText(3f, 5.5f, 10, 1f, string.Empty+d.dungeonName[dungeon], 0);
			}
			
			SpecButton(0.5f, 7f, 2f, 1f, 8);
			
			if (dungeon > 0) {
				SpecButton(3, 1, 2, 1f, 31);
			}
			if (d.dungeonMax > dungeon) {
				SpecButton(11, 1, 2, 1f, 32);
			}
		}
	}
}
