/*
 * Runs one dungeon layer as a turn-based grid crawl: it builds a random tile layout seeded from
 * the level and dungeon ids, places chests, monsters and a boss, and then alternates player turns
 * with monster turns. Keyboard input in Update and the GUI buttons only write an action code into
 * buffer. FixedUpdate consumes that code while waitForInput is true, plays a timed step, turn or
 * attack, and when it ends calls MoveDM so each live monster chooses a step or an attack.
 * FixedUpdate then plays those monster actions one at a time and reopens input once movers and
 * attackers are back to zero. OnGUI draws the HUD and the popups selected by popup, and advances
 * the fade state that gates input, resting and scene loads.
 */
using UnityEngine;
using System.Collections.Generic;

public class gamelogic : MonoBehaviour
{
	/// <summary>
	/// Set in Awake from the scene object named data; every call into that component in this class
	/// goes through this field.
	/// </summary>
	private data d;
	public GUISkin mySkin;
	/// <summary>
	/// Refreshed on every OnGUI pass from Screen; all layout helpers split them into a grid of 16
	/// columns by 8 rows.
	/// </summary>
	private int sW, sH;
	/// <summary>
	/// screenMode is 0 for the first-person view and 1 for the map camera. fade is 0 while fading
	/// in, 1 when idle, 2 while fading out to a scene load, 4 while fading out for a rest and 5
	/// while fading back in after a rest.
	/// </summary>
	private int screenMode,fade,zoomlevel;
	/// <summary>
	/// Time.time at which the current fade began; every fade lasts one second counted from here.
	/// </summary>
	private float fadeTime;
	public Texture2D black;
	private Texture2D characterArtTexture;
	public Texture2D[] artworkButton,artworkTexture;
	/// <summary>
	/// Popup shown by OnGUI: 0 none, 1 next-layer prompt, 2 game over, 3 character sheet, 4 exit
	/// confirmation, 5 layer entry splash, 6 treasure found.
	/// </summary>
	public int popup;
	/// <summary>
	/// Current inventory page; the slot behind on-screen cell c is inventorySlot[c + paginator*9].
	/// </summary>
	private int paginator;
	private string treasureString;
	/// <summary>
	/// treasureFoundInt is the item id pictured in the treasure popup; focus is the selected cell
	/// (0 to 8) on the current inventory page, or -1 when nothing is selected.
	/// </summary>
	private int treasureFoundInt,focus;
	private float torchColor;
	public GameObject player;
	public ParticleSystem playerAttack,playerRanged,playerDamage;
	/// <summary>
	/// When set, the next ranged attack goes to this object's position and the field is cleared
	/// again.
	/// </summary>
	public GameObject cubeRED,cubeGREEN,cubeBLUE,playerCam,playerLight,playerCamMap,playerCompass,goUp,goLeft,goRight,SelectedEncounter=null;
	/// <summary>
	/// Tile list built by Generator; index 0 is always the start tile at the origin, and lookups by
	/// coordinate scan the whole list.
	/// </summary>
	public List<tileclass> map;
	public List<encounterclass> encounter;
	/// <summary>
	/// Start sets only facingN, and each finished turn clears one heading and sets one, so a single
	/// heading is set at a time. run, turnL and turnR mark the player animation in progress.
	/// </summary>
	public bool facingN,facingE,facingS,facingW,run,turnL,turnR;
	/// <summary>
	/// Grid position of the last tile of the main path; standing on it raises the next-layer
	/// prompt.
	/// </summary>
	private int endX,endZ;
	/// <summary>
	/// While true, FixedUpdate may turn a buffered action into a player move; every action clears
	/// it until the enemy phase ends.
	/// </summary>
	public bool waitForInput;
	/// <summary>
	/// Time.time at which the current player animation started; also reset after each monster
	/// attack so a held step starts its lerp from zero.
	/// </summary>
	public float inputTime;
	/// <summary>
	/// Start and end points of the player's step or attack lunge; originalDir and targetDir are the
	/// yaw angles in degrees for a turn.
	/// </summary>
	public Vector3 originalPos, targetPos;
	public int originalDir, targetDir;
	private float distanceOfTurn;
	/// <summary>
	/// Set from GetKeyDown on every Update and cleared again at the start of the next one.
	/// </summary>
	public bool left,up,right;
	/// <summary>
	/// Pending action code: 0 none, 1 turn right, 2 turn left, 3 step forward, 4 melee, 5 ranged.
	/// It is latched until FixedUpdate consumes it or clears it during an animation.
	/// </summary>
	public int buffer;
	/// <summary>
	/// Multipliers on elapsed time in the lerps: with runSpeed 2 a step takes 0.5 s, with turnSpeed
	/// 4 a turn takes 0.25 s.
	/// </summary>
	private float runSpeed,turnSpeed;
	private int boss; //dungeon utility variables
	private float encounterFrequency,treasureChance,minibossFrequency;
	
	private RaycastHit hit;
	/// <summary>
	/// Holds a removed encounter's object until Destroy is called on it.
	/// </summary>
	private GameObject goToDestroy;
	public bool attack; //actions for encounters and AI
	/// <summary>
	/// attackers counts monster attacks still to play this enemy phase; attackersVisual is lowered
	/// first, at the moment of the hit, so DefenseProcess runs once per attacker.
	/// </summary>
	public int attackers, attackersVisual;
	/// <summary>
	/// Number of monsters with a step queued in the current enemy phase.
	/// </summary>
	public int movers;
	/// <summary>
	/// Time.time at which the current monster step or attack animation began.
	/// </summary>
	public float actionTime;
		
	void Awake()
	{	
		// Looks the component up by object name, so the scene must contain an object named data
		// carrying it.
		d=GameObject.Find("data").GetComponent<data>();
		// Seeds the generator from both ids, e.g. dungeon 2, layer 3 gives 2003, so the same layer
		// in the same dungeon repeats its layout as long as the calls to Random run in the same
		// order.
		Random.seed = d.levelID+d.dungeonID*1000;
		runSpeed = 2.0f;
		turnSpeed = 4.0f;
		distanceOfTurn = 0.01f;
	
		// fade starts at 0, so OnGUI fades in from black over the first second after this moment.
		fadeTime = Time.time;
	
		// The map camera stays off until the Map button switches screenMode to 1.
		playerCamMap.SetActive(false);
	
		boss = 3;
		encounterFrequency = 0.12f; // % chance for a given tile to generate an encounter
		treasureChance = 0.03f; //% chance that a dungeon encounter is a treasure
		minibossFrequency = 0.2f; //% chance that a dungeon encounter is a miniboss
	}

	
	void Start()
	{
		EncryptedPlayerPrefs.keys = new string[] {"KEY_PLACEHOLDER_0", "KEY_PLACEHOLDER_1", "KEY_PLACEHOLDER_2", "KEY_PLACEHOLDER_3", "KEY_PLACEHOLDER_4"};
		// Generator builds the tile and encounter lists and places the chest and boss; ShowMaze
		// runs next so the tile cubes are already in the scene when GenerateEncounter below calls
		// Physics.Linecast.
		Generator (d.levelID);
		ShowMaze();
		bool check=true;
		int k=0;
		// The first layer (levelID 0) gets only the chest and boss that Generator places.
		if(d.levelID>0)
		{
			// Starts at 1 so the origin tile, where the player begins, never gets an encounter.
			for(int i=1; i<map.Count; i++)
			{
				// check ends true only for a tile with t==1 that has no encounter on it yet.
				check=false;
				if(map[i].t==1)check=true;
				if(check)
				{
					for(k=0; k<encounter.Count; k++)
					{
						if(encounter[k].x==map[i].x && encounter[k].z==map[i].z)
						{
							check=false;
						}
					}
				}
				// With encounterFrequency 0.12, Random.Range(0,100) below 12 passes, so about 12
				// of every 100 free tiles get an encounter.
				if(check && Random.Range(0,100)<(encounterFrequency*100) && map[i].t==1)
				{
					// A chest needs a roll under 3 and a tile more than 5 units from the origin;
					// otherwise a roll under 20 makes a miniboss and anything else an ordinary
					// monster.
					if(Random.Range(0,100)<(treasureChance*100) && (Vector3.Distance(new Vector3(0,0,0), new Vector3(map[i].x,0,map[i].z))>5))
					{
						GenerateEncounter(-1, i);
					}
					else if(Random.Range(0,100)<(minibossFrequency*100))
					{
						GenerateEncounter(1, i);
					}
					else
					{
						GenerateEncounter(0, i);
					}
				}
			}
		}
		// Colliders are switched on only after every placement is done; the rest ambush in OnGUI
		// does the same for its single spawn.
		for(int i=0; i<encounter.Count; i++)
		{
			encounter[i].g.collider.enabled=true;
		}
		d.CharacterUpdate();
		d.characterRaceTemp=d.characterRace;
		d.characterClassTemp=d.characterClass;
		d.NameUpdate();
		
		// The entry splash (popup 5) is shown first; input opens now but fade is still 0, so
		// FixedUpdate will not reopen input on its own until the fade-in ends.
		waitForInput = true;
		facingN = true;
		// Initial step target one tile north of the origin, matching facingN.
		targetPos = new Vector3(0,0,1);
		characterArtTexture = Resources.Load(d.characterArt) as Texture2D;
		// Loaded by the resource path kept in d.characterArt; the result is drawn in the HUD
		// portrait.
		popup = 5;
	}
	

	/// <summary>
	/// A cell counts as blocked for the player if any tile there has t==0 or any encounter with
	/// type&gt;0 stands there; chests (type 0) and cells missing from the map do not block.
	/// </summary>
	bool Unblocked(int x, int z)
	{
		bool okay = true;
		for(int i = 0; i<map.Count; i++)
		{
			if(map[i].x==x && map[i].z==z && map[i].t==0)
			{
				okay = false;
			}
		}
		for(int i = 0; i<encounter.Count; i++)
		{
			if(encounter[i].type>0 && encounter[i].x==x && encounter[i].z==z)
			{
				okay=false;
			}
		}
		return okay;
	}
	
	/// <summary>
	/// Stricter than Unblocked: monsters are also kept off t==2 tiles, off chests, and off any cell
	/// a monster has reserved as its target. Since MoveDM sets targets in list order, an earlier
	/// monster's reserved step blocks later ones, and an attacker's target is the player's cell,
	/// which blocks that cell too.
	/// </summary>
	bool UnblockedForMonsters(int x, int z)
	{
		bool okay = true;
		for(int i = 0; i<map.Count; i++)
		{
			if(map[i].x==x && map[i].z==z && (map[i].t==0 || map[i].t==2))
			{
				okay = false;
			}
		}
		for(int i = 0; i<encounter.Count; i++)
		{
			if(encounter[i].x==x && encounter[i].z==z)
			{
				okay=false;
			}
			// The target is cast to int, which truncates toward zero; grid positions are whole
			// numbers here, so the cast matches them exactly.
			if(encounter[i].type>0 && (int)encounter[i].target.x==x && (int)encounter[i].target.z==z)
			{
				okay=false;
			}
		}
		return okay;
	}
	
	/// <summary>
	/// True only when no tile of any kind exists at the cell; Generator uses it so every coordinate
	/// appears once in map. Each call scans the whole list.
	/// </summary>
	bool Clean(int x, int z)
	{
		bool okay = true;
		for(int i = 0; i<map.Count; i++)
		{
			if(map[i].x==x && map[i].z==z)
			{
				okay = false;
			}
		}
		return okay;
	}

	/// <summary>
	/// Chooses the item id an encounter drops, from the treasure mode of d.m for its type; any mode
	/// other than 1 or 2 leaves treasure unchanged.
	/// </summary>
	void SetupTreasure(int encounterID)
	{
		// On layer 0 itemRange is 9, so the roll below gives 3 to 8 (the int Range excludes its
		// upper bound); the cap stops ids past the end of d.it.
		int itemRange=9+d.levelID;
		if(itemRange>d.it.Count)itemRange=d.it.Count;;
		switch(d.m[encounter[encounterID].type].treasure)
		{
			case 1: //generic
			encounter[encounterID].treasure=Random.Range(3,itemRange);
			break;
			
			case 2: //boss
			// Gives ids 3 to 9 regardless of layer.
			encounter[encounterID].treasure=Random.Range(3,10);
			break;
			
			default:
			break;
		}
	}
	
	
	/// <summary>
	/// Hands the encounter's item to the player if it is new and there is room, then clears the
	/// encounter's treasure so it cannot be collected twice.
	/// </summary>
	public void GetTreasure(int id)
	{
		int itemID=0;
		itemID=encounter[id].treasure;
		
		bool possess=false;
		
		// An item already equipped or carried is not given again.
		for (int i=0; i<d.equipSlot.Length; i++)
		{
			if(d.equipSlot[i]==itemID)
			{
				possess=true;
			}
		}
		
		for (int i=0; i<d.inventorySlot.Length; i++)
		{
			if(d.inventorySlot[i]==itemID)
			{
				possess=true;
			}
		}
		
		// Only the last inventory slot is checked: if it holds anything the inventory counts as
		// full.
		if(d.inventorySlot[d.inventorySlot.Length-1]>0) //if inventory full, do not add item
		{
			possess=true;
		}

		
		if(possess==true)
		{
			itemID=0;
		}
		// Cleared whether or not the item was taken, so a refused item is lost.
		encounter[id].treasure=0;
		// Opening popup 6 here is what LootEnemy and Loot test to hold back the enemy phase until
		// the dialog is closed.
		if(itemID>0)
		{
			treasureString=d.it[itemID].name;
			treasureFoundInt=itemID;
			d.ItemAdd(itemID);
			popup=6;
		}
	}
	
	/// <summary>
	/// Called on a kill before the encounter is removed, because GetTreasure reads its entry by
	/// index.
	/// </summary>
	public void LootEnemy(int id)
	{
		d.LeaderboardsAndAchievements(4);
		GetTreasure(id);
		d.achEnemyKilled++;
		EncryptedPlayerPrefs.SetInt("achEnemyKilled", d.achEnemyKilled);
		
		// If the treasure dialog opened, its Ok button (SpecButton 22) calls MoveDM instead, so
		// monsters do not act behind the popup.
		if (popup!=6)
			MoveDM();
	}

	/// <summary>
	/// Same flow as LootEnemy but counted and saved as a treasure find.
	/// </summary>
	public void Loot(int id)
	{
		d.LeaderboardsAndAchievements(3);
		GetTreasure(id);
		d.achTreasureFind++;
		EncryptedPlayerPrefs.SetInt("achTreasureFind", d.achTreasureFind);
		
		if (popup!=6)
			MoveDM();
	}

	/// <summary>
	/// id -1 makes a chest, 0 a monster, 1 a miniboss; each new entry goes on the end of encounter
	/// and gets its object, hit points, name and treasure.
	/// </summary>
	void GenerateEncounter(int id, int mapID)
	{
		if(id==-1)
		{
			//Generate Treasure
			encounter.Add(new encounterclass());
			encounter[encounter.Count-1].type=0;
			encounter[encounter.Count-1].x=map[mapID].x;
			encounter[encounter.Count-1].z=map[mapID].z;
			EncounterGameObject(encounter.Count-1);
			encounter[encounter.Count-1].hp=1;
			encounter[encounter.Count-1].g.name="Treasure";

			SetupTreasure(encounter.Count-1);
		}
			
		if(id==0)
		{
			//Generate Monster
			encounter.Add(new encounterclass());
			// d.GetMonster receives 0 here, 1 for minibosses and 2 for the boss in Generator; the
			// returned type indexes d.m.
			encounter[encounter.Count-1].type=d.GetMonster(0);
			
			encounter[encounter.Count-1].x=map[mapID].x;
			encounter[encounter.Count-1].z=map[mapID].z;
			EncounterGameObject(encounter.Count-1);
			// Range adds 1 to the maximum because the int overload excludes it, so hit points run
			// from hpMin to hpMax inclusive.
			encounter[encounter.Count-1].hp=Random.Range(d.m[encounter[encounter.Count-1].type].hpMin,d.m[encounter[encounter.Count-1].type].hpMax+1);
			encounter[encounter.Count-1].g.name=d.m[encounter[encounter.Count-1].type].name;
			// Every child renderer gets the texture named for this type, so one prefab serves all
			// kinds of monster.
			foreach(Transform child in encounter[encounter.Count-1].g.transform)
			{
				child.gameObject.renderer.material.SetTexture("_MainTex", Resources.Load(d.m[encounter[encounter.Count-1].type].textureName) as Texture2D);
			}
			SetupTreasure(encounter.Count-1);
		}

		if(id==1)
		{
			//Generate Miniboss
			encounter.Add(new encounterclass());
			encounter[encounter.Count-1].type=d.GetMonster(1);
			encounter[encounter.Count-1].x=map[mapID].x;
			encounter[encounter.Count-1].z=map[mapID].z;
			EncounterGameObject(encounter.Count-1);
			// 1.5 times a normal roll, truncated: a roll of 7 gives 10.
			encounter[encounter.Count-1].hp=(int)(Random.Range(d.m[encounter[encounter.Count-1].type].hpMin,d.m[encounter[encounter.Count-1].type].hpMax+1)*1.5f);
			encounter[encounter.Count-1].g.name=d.m[encounter[encounter.Count-1].type].name+" Miniboss";
			foreach(Transform child in encounter[encounter.Count-1].g.transform)
			{
				child.gameObject.renderer.material.SetTexture("_MainTex", Resources.Load(d.m[encounter[encounter.Count-1].type].textureName) as Texture2D);
			}
			SetupTreasure(encounter.Count-1);
		}
		

		// Skipped during the rest fade (fade 4), so an ambush monster placed next to the player is
		// kept.
		if(fade!=4)
		{
			// Linecast is true when a collider lies between the encounter and the player; an
			// encounter with a clear line to the player is removed and its object destroyed, so
			// none spawn in view.
			if(Physics.Linecast(encounter[encounter.Count-1].g.transform.position, player.transform.position))
			{

			}
			else
			{
				goToDestroy=encounter[encounter.Count-1].g;
				encounter.RemoveAt(encounter.Count-1);
				
			}
			if(goToDestroy)
			Destroy(goToDestroy);
		}
	}
	
	/// <summary>
	/// A type of 0 means a chest, loaded as the chest prefab and turned 180 degrees; every other
	/// type loads the monster prefab. Both sit at (x, 0, z).
	/// </summary>
	void EncounterGameObject(int id)
	{
		if(encounter[id].type==0)
		{
			encounter[id].g=Instantiate(Resources.Load("chest"), new Vector3(encounter[id].x,0,encounter[id].z), Quaternion.identity) as GameObject;
			encounter[id].g.transform.eulerAngles=new Vector3(0,180,0);
		}
		else
		{
			encounter[id].g=Instantiate(Resources.Load("monster"), new Vector3(encounter[id].x,0,encounter[id].z), Quaternion.identity) as GameObject;
		}

	}
	/// <summary>
	/// Builds the layout in four passes: a main path from the origin that ends on a t==2 tile, a
	/// chest and boss near its end, two passes of side branches, and finally a ring of t==0 tiles
	/// around every other tile.
	/// </summary>
	void Generator (int level)
	{

		// Both lists are replaced, so any earlier layout and encounters are dropped from them.
		map=new List<tileclass>();
		encounter=new List<encounterclass>();

		map.Add (new tileclass ()); //ground
		map[map.Count-1].x = 0; 
		map[map.Count-1].z = 0;
		map[map.Count-1].t = 1;

		// Main path steps: level 0 gives 8, level 2 gives 14; roomsize also sets the branch counts
		// below.
		int roomsize = ((level + 1) * 3 + 5);
		int direction = 0;
		int lastdirection = -1; //no direction
		int x=0;
		int z=0;
		// Each step extends from the last tile added by up to two tiles; a step whose first cell
		// is taken adds nothing and the next step again starts from the current last tile.
		for(int i=0; i<roomsize; i++)
		{
			x = map [map.Count - 1].x;
			z = map [map.Count - 1].z;

			// direction starts at 0, so the first step always goes z+.
			switch(direction)
			{
					case 1: //x+
					if(Clean(x+1, z))
					{
						map.Add (new tileclass ()); //ground
						map[map.Count-1].x = x+1; 
						map[map.Count-1].z = z;
						map[map.Count-1].t = 1;	
						
						// The second tile is added only if the first was, so paths stay connected.
						if(Clean(x+2, z))
						{
							map.Add (new tileclass ()); //ground
							map[map.Count-1].x = x+2; 
							map[map.Count-1].z = z;
							map[map.Count-1].t = 1;	
						}												
					}
					break;
					
					case 3: //z-
					if(Clean(x, z-1))
					{
						map.Add (new tileclass ()); //ground
						map[map.Count-1].x = x; 
						map[map.Count-1].z = z-1;
						map[map.Count-1].t = 1;	
						
						if(Clean(x, z-2))
						{
							map.Add (new tileclass ()); //ground
							map[map.Count-1].x = x; 
							map[map.Count-1].z = z-2;
							map[map.Count-1].t = 1;	
						}	
					}
					break;
					
					case 2: //x-
					if(Clean(x-1, z))
					{
						map.Add (new tileclass ()); //ground
						map[map.Count-1].x = x-1; 
						map[map.Count-1].z = z;
						map[map.Count-1].t = 1;	
						
						if(Clean(x-2, z))
						{
							map.Add (new tileclass ()); //ground
							map[map.Count-1].x = x-2; 
							map[map.Count-1].z = z;
							map[map.Count-1].t = 1;	
						}
							
					}
					break;
					
					default: //z+
					if(Clean(x, z+1))
					{
						map.Add (new tileclass ()); //ground
						map[map.Count-1].x = x; 
						map[map.Count-1].z = z+1;
						map[map.Count-1].t = 1;	

						if(Clean(x, z+2))
						{
							map.Add (new tileclass ()); //ground
							map[map.Count-1].x = x; 
							map[map.Count-1].z = z+2;
							map[map.Count-1].t = 1;	
						}							
					}
					break;
			}
			
			// Range(0,3) yields 0, 1 or 2, so the main path grows only in z+, x+ or x-; the z-
			// case is reached only in the branch passes.
			direction = UnityEngine.Random.Range(0,3);
			
			// Up to three rerolls make a repeat of the previous direction less likely but still
			// possible.
			if(direction==lastdirection)
			{
				direction = UnityEngine.Random.Range(0,3);
				if(direction==lastdirection)
				{
					direction = UnityEngine.Random.Range(0,3);
					if(direction==lastdirection)
					{
						direction = UnityEngine.Random.Range(0,3);
					}
				}
			}
			lastdirection=direction;
		}
		// The chest goes on the second-to-last main path tile, before any branch tiles are added,
		// so map.Count-2 still points into the main path.
		encounter.Add(new encounterclass());
		encounter[encounter.Count-1].type=0;
		encounter[encounter.Count-1].x=map[map.Count-2].x;
		encounter[encounter.Count-1].z=map[map.Count-2].z;
		EncounterGameObject(encounter.Count-1);
		encounter[encounter.Count-1].hp=1;
		SetupTreasure(encounter.Count-1);
		
		//BOSS
		encounter.Add(new encounterclass());
		// The boss takes the tile before the chest and gets twice a normal hit-point roll.
		encounter[encounter.Count-1].type=d.GetMonster(2);
		encounter[encounter.Count-1].x=map[map.Count-3].x;
		encounter[encounter.Count-1].z=map[map.Count-3].z;
		EncounterGameObject(encounter.Count-1);
		encounter[encounter.Count-1].hp=Random.Range(d.m[encounter[encounter.Count-1].type].hpMin,d.m[encounter[encounter.Count-1].type].hpMax+1)*2;
		encounter[encounter.Count-1].g.name=d.m[encounter[encounter.Count-1].type].name+" Boss";
		foreach(Transform child in encounter[encounter.Count-1].g.transform)
		{
			child.gameObject.renderer.material.SetTexture("_MainTex", Resources.Load(d.m[encounter[encounter.Count-1].type].textureName) as Texture2D);
		}
		SetupTreasure(encounter.Count-1);
		
		
		
		// The final main path tile becomes the exit; ShowMaze draws t==2 with the blue cube and
		// monsters may not enter it.
		map[map.Count-1].t = 2;
		endX=map[map.Count-1].x;
		endZ=map[map.Count-1].z;
		
		//my path-expedition code
		int multiple = roomsize;
		// Each branch pass makes roomsize attempts; the first attempt grows from the origin for up
		// to roomsize/2 steps, later ones for up to roomsize steps.
		int survival =roomsize/2;
		// Start points for the first branch pass are chosen only among tiles that existed before
		// it began.
		int step=map.Count;
		int first = 0;
		
		//create exits in other 3 directions, optimized: 13.8.2013
		for(int i=0; i<multiple; i++)
		{
			// Every inner step grows from the same start tile in a freshly chosen direction, so
			// branches fan out from map[first]. A step adds up to three tiles and any taken cell
			// sets survival to 0, which ends this attempt.
			for(int k=0; k<survival; k++)
			{
				x= map [first].x;
				z = map [first].z;
				switch(direction)
				{
						case 1: //x+
						if(Clean(x+1, z))
						{
							map.Add (new tileclass ()); //ground
							map[map.Count-1].x = x+1; 
							map[map.Count-1].z = z;
							map[map.Count-1].t = 1;	
							
							if(Clean(x+2, z))
							{
								map.Add (new tileclass ()); //ground
								map[map.Count-1].x = x+2; 
								map[map.Count-1].z = z;
								map[map.Count-1].t = 1;		
								
								if(Clean(x+3, z))
								{
									map.Add (new tileclass ()); //ground
									map[map.Count-1].x = x+3; 
									map[map.Count-1].z = z;
									map[map.Count-1].t = 1;	
								}
								else
								{
									survival=0;
								}
							}	
							else
							{
								survival=0;
							}										
						}
						else
						{
							survival=0;
						}
						break;
						
						case 3: //z-
						if(Clean(x, z-1))
						{
							map.Add (new tileclass ()); //ground
							map[map.Count-1].x = x; 
							map[map.Count-1].z = z-1;
							map[map.Count-1].t = 1;	
							
							if(Clean(x, z-2))
							{
								map.Add (new tileclass ()); //ground
								map[map.Count-1].x = x; 
								map[map.Count-1].z = z-2;
								map[map.Count-1].t = 1;		
								
								if(Clean(x, z-3))
								{
									map.Add (new tileclass ()); //ground
									map[map.Count-1].x = x; 
									map[map.Count-1].z = z-3;
									map[map.Count-1].t = 1;	
								}
								else
								{
									survival=0;
								}
							}	
							else
							{
								survival=0;
							}	
						}
						else
						{
							survival=0;
						}
						break;
						
						case 2: //x-
						if(Clean(x-1, z))
						{
							map.Add (new tileclass ()); //ground
							map[map.Count-1].x = x-1; 
							map[map.Count-1].z = z;
							map[map.Count-1].t = 1;	
							
							if(Clean(x-2, z))
							{
								map.Add (new tileclass ()); //ground
								map[map.Count-1].x = x-2; 
								map[map.Count-1].z = z;
								map[map.Count-1].t = 1;	
								
								if(Clean(x-3, z))
								{
									map.Add (new tileclass ()); //ground
									map[map.Count-1].x = x-3; 
									map[map.Count-1].z = z;
									map[map.Count-1].t = 1;	
								}
								else
								{
									survival=0;
								}
							}	
							else
							{
								survival=0;
							}								
						}
						else
						{
							survival=0;
						}
						break;
						
						default: //z+
						if(Clean(x, z+1))
						{
							map.Add (new tileclass ()); //ground
							map[map.Count-1].x = x; 
							map[map.Count-1].z = z+1;
							map[map.Count-1].t = 1;	
							
							if(Clean(x, z+2))
							{
								map.Add (new tileclass ()); //ground
								map[map.Count-1].x = x; 
								map[map.Count-1].z = z+2;
								map[map.Count-1].t = 1;	
								
								if(Clean(x, z+3))
								{
									map.Add (new tileclass ()); //ground
									map[map.Count-1].x = x; 
									map[map.Count-1].z = z+3;
									map[map.Count-1].t = 1;	
								}
								else
								{
									survival=0;
								}
							}	
							else
							{
								survival=0;
							}								
						}
						else
						{
							survival=0;
						}
						break;
				}
				
				// Range(0,4) covers all four directions here; one reroll lowers the chance of
				// repeating the last one.
				direction = UnityEngine.Random.Range(0,4);
				if(direction==lastdirection)
				{
					direction = UnityEngine.Random.Range(0,4);
				}
				lastdirection=direction;
			}
			// Later attempts get the full roomsize budget and a random start tile.
			survival = roomsize;
			first = UnityEngine.Random.Range(0,step);
		}
		
		//create exits in other 3 direction, IMPROVED: 13.8.2013
		multiple = roomsize;
		// Second branch pass, identical except that its start tiles are drawn from the whole list
		// as it grows, so branches can sprout from other branches.
		survival =roomsize/2;
		step=map.Count;
		first = 0;
		for(int i=0; i<multiple; i++)
		{
			for(int k=0; k<survival; k++)
			{
				x= map [first].x;
				z = map [first].z;
				switch(direction)
				{
						case 1: //x+
						if(Clean(x+1, z))
						{
							map.Add (new tileclass ()); //ground
							map[map.Count-1].x = x+1; 
							map[map.Count-1].z = z;
							map[map.Count-1].t = 1;	
							
							if(Clean(x+2, z))
							{
								map.Add (new tileclass ()); //ground
								map[map.Count-1].x = x+2; 
								map[map.Count-1].z = z;
								map[map.Count-1].t = 1;		
								
								if(Clean(x+3, z))
								{
									map.Add (new tileclass ()); //ground
									map[map.Count-1].x = x+3; 
									map[map.Count-1].z = z;
									map[map.Count-1].t = 1;	
								}
								else
								{
									survival=0;
								}
							}	
							else
							{
								survival=0;
							}										
						}
						else
						{
							survival=0;
						}
						break;
						
						case 3: //z-
						if(Clean(x, z-1))
						{
							map.Add (new tileclass ()); //ground
							map[map.Count-1].x = x; 
							map[map.Count-1].z = z-1;
							map[map.Count-1].t = 1;	
							
							if(Clean(x, z-2))
							{
								map.Add (new tileclass ()); //ground
								map[map.Count-1].x = x; 
								map[map.Count-1].z = z-2;
								map[map.Count-1].t = 1;		
								
								if(Clean(x, z-3))
								{
									map.Add (new tileclass ()); //ground
									map[map.Count-1].x = x; 
									map[map.Count-1].z = z-3;
									map[map.Count-1].t = 1;	
								}
								else
								{
									survival=0;
								}
							}	
							else
							{
								survival=0;
							}	
						}
						else
						{
							survival=0;
						}
						break;
						
						case 2: //x-
						if(Clean(x-1, z))
						{
							map.Add (new tileclass ()); //ground
							map[map.Count-1].x = x-1; 
							map[map.Count-1].z = z;
							map[map.Count-1].t = 1;	
							
							if(Clean(x-2, z))
							{
								map.Add (new tileclass ()); //ground
								map[map.Count-1].x = x-2; 
								map[map.Count-1].z = z;
								map[map.Count-1].t = 1;	
								
								if(Clean(x-3, z))
								{
									map.Add (new tileclass ()); //ground
									map[map.Count-1].x = x-3; 
									map[map.Count-1].z = z;
									map[map.Count-1].t = 1;	
								}
								else
								{
									survival=0;
								}
							}	
							else
							{
								survival=0;
							}								
						}
						else
						{
							survival=0;
						}
						break;
						
						default: //z+
						if(Clean(x, z+1))
						{
							map.Add (new tileclass ()); //ground
							map[map.Count-1].x = x; 
							map[map.Count-1].z = z+1;
							map[map.Count-1].t = 1;	
							
							if(Clean(x, z+2))
							{
								map.Add (new tileclass ()); //ground
								map[map.Count-1].x = x; 
								map[map.Count-1].z = z+2;
								map[map.Count-1].t = 1;	
								
								if(Clean(x, z+3))
								{
									map.Add (new tileclass ()); //ground
									map[map.Count-1].x = x; 
									map[map.Count-1].z = z+3;
									map[map.Count-1].t = 1;	
								}
								else
								{
									survival=0;
								}
							}	
							else
							{
								survival=0;
							}								
						}
						else
						{
							survival=0;
						}
						break;
				}
				
				direction = UnityEngine.Random.Range(0,4);
				if(direction==lastdirection)
				{
					direction = UnityEngine.Random.Range(0,4);
				}
				lastdirection=direction;
			}
			survival = roomsize;
			first = UnityEngine.Random.Range(0,map.Count);
		}
		
		//generate walls
		int storecount=map.Count;
		// storecount is fixed before the loop, so only floor tiles get walls; walls added here are
		// not themselves surrounded.
		for(int i=0; i<storecount; i++)
		{
			x = map[i].x;
			z = map[i].z;
			// Each of the four neighbours missing from map becomes a t==0 tile, which closes every
			// opening of the layout.
			if(Clean(x+1, z))
			{
				map.Add (new tileclass ()); //wall
				map[map.Count-1].x = x+1; 
				map[map.Count-1].z = z;
				map[map.Count-1].t = 0;	
			}
			if(Clean(x, z-1))
			{
				map.Add (new tileclass ()); //wall
				map[map.Count-1].x = x; 
				map[map.Count-1].z = z-1;
				map[map.Count-1].t = 0;		
			}
			if(Clean(x-1, z))
			{
				map.Add (new tileclass ()); //wall
				map[map.Count-1].x = x-1; 
				map[map.Count-1].z = z;
				map[map.Count-1].t = 0;									
			}
			if(Clean(x, z+1))
			{
				map.Add (new tileclass ()); //wall
				map[map.Count-1].x = x; 
				map[map.Count-1].z = z+1;
				map[map.Count-1].t = 0;							
			}
		}
	}
	
	/// <summary>
	/// Instantiates one cube per tile at (x, 0, z): red for t==0, blue for t==2 and green for every
	/// other value.
	/// </summary>
	void ShowMaze()
	{
		for(int i = 0; i<map.Count; i++)
		{
			if(map[i].t==0)
			{
				Instantiate(cubeRED, new Vector3(map[i].x, 0, map[i].z) , Quaternion.identity );
			}
			else if(map[i].t==2)
			{
				Instantiate(cubeBLUE, new Vector3(map[i].x, 0, map[i].z) , Quaternion.identity );
			}
			else
			{
				Instantiate(cubeGREEN, new Vector3(map[i].x, 0, map[i].z) , Quaternion.identity );
			}
		}
	}
	
	
	/// <summary>
	/// Flags every live monster within 1.2 units of the player as an attacker. Called as the player
	/// starts a step, so the distance is measured from the cell being left; 1.2 takes in the four
	/// orthogonal neighbours (distance 1) but not diagonals (about 1.41).
	/// </summary>
	void CheckAttack()
	{
	attackers=0;
	attackersVisual = 0;
		for(int i=0; i<encounter.Count; i++)
		{
			encounter[i].move=false;
			encounter[i].attack=false;
			// Chests (type 0) and dead monsters never attack.
			if(encounter[i].type>0 && encounter[i].hp>0 && (Vector3.Distance(encounter[i].g.transform.position, player.transform.position)<1.2f))
			{
				// Clears any input buffered meanwhile, since the attacks must play first.
				buffer=0;
				attackers++;
				attackersVisual++;
				encounter[i].attack = true;
				encounter[i].originalPos = encounter[i].g.transform.position;
				encounter[i].target = player.transform.position;
			}
		}

		actionTime = Time.time;
	}
	
	/// <summary>
	/// Plans the enemy phase: each live monster next to the player queues an attack, each other one
	/// queues at most one step. FixedUpdate then plays these, and when nothing was queued input
	/// reopens at once.
	/// </summary>
	void MoveDM()
	{
		movers=0;
		attackers=0;
		attackersVisual = 0;
		movers=0;
		for ( int i=0; i<encounter.Count; i++)
		{
			encounter[i].move=false;
			encounter[i].attack=false;
			// The hp check matters because a killed monster is still in the list while LootEnemy
			// calls this method.
			if(encounter[i].type>0 && encounter[i].hp>0)
			{
				if(Vector3.Distance(encounter[i].g.transform.position, player.transform.position)<1.2f)
				{
					buffer=0;
					attackers++;
					attackersVisual++;
					encounter[i].attack = true;
					encounter[i].originalPos = encounter[i].g.transform.position;
					encounter[i].target = player.transform.position;
				}
				else
				{
					// Open cells around the monster, checked once and reused by both the wander
					// and the chase logic.
					bool checkN = UnblockedForMonsters(encounter[i].x,encounter[i].z+1);
					bool checkE = UnblockedForMonsters(encounter[i].x+1,encounter[i].z);
					bool checkS = UnblockedForMonsters(encounter[i].x,encounter[i].z-1);
					bool checkW = UnblockedForMonsters(encounter[i].x-1,encounter[i].z);

					// A blocked line to the player makes the monster wander on its stored heading;
					// a clear line sends it to the chase branch below.
					if(Physics.Linecast(encounter[i].g.transform.position, player.transform.position))
					{
						// A monster with no heading flag set stays put while out of sight. When
						// the stored heading is blocked it turns to a side: if both sides are
						// open, Random.Range(0,100)>50 picks one (51 to 99, so 49 of 100 rolls
						// pick the first), and if neither is open it stops.
						if(encounter[i].moveN)
						{
							if(checkN)
							{
								encounter[i].moveN = true;
							}
							else
							{
								encounter[i].moveN = false;
								if(checkE && checkW)
								{
									if(Random.Range(0,100)>50)
									{
										encounter[i].moveE=true;
									}
									else
									{
										encounter[i].moveW=true;
									}
								}
								else 
								{
									if(checkE)encounter[i].moveE = true;
									if(checkW)encounter[i].moveW = true;
								}
							}
						}
						// Runs after the north case, so a heading set just above is checked again
						// in the same pass.
						if(encounter[i].moveE)
						{
							if(checkE)
							{
								encounter[i].moveE = true;
							}
							else
							{
								encounter[i].moveE = false;
								if(checkN && checkS)
								{
									if(Random.Range(0,100)>50)
									{
										encounter[i].moveN=true;
									}
									else
									{
										encounter[i].moveS=true;
									}
								}
								else 
								{
									if(checkN)encounter[i].moveN = true;
									if(checkS)encounter[i].moveS = true;
								}
								
							}
						}
						if(encounter[i].moveS)
						{
							if(checkS)
							{
								encounter[i].moveS = true;
							}
							else
							{
								encounter[i].moveS = false;
								if(checkE && checkW)
								{
									if(Random.Range(0,100)>50)
									{
										encounter[i].moveE=true;
									}
									else
									{
										encounter[i].moveW=true;
									}
								}
								else 
								{
									if(checkE)encounter[i].moveE = true;
									if(checkW)encounter[i].moveW = true;
								}
								
							}
						}
	
						if(encounter[i].moveW)
						{
							if(checkW)
							{
								encounter[i].moveW = true;
							}
							else
							{
								encounter[i].moveW = false;
								if(checkN && checkS)
								{
									if(Random.Range(0,100)>50)
									{
										encounter[i].moveN=true;
									}
									else
									{
										encounter[i].moveS=true;
									}
								}
								else 
								{
									if(checkN)encounter[i].moveN = true;
									if(checkS)encounter[i].moveS = true;
								}
								
							}
						}
						// Any heading left set turns into a queued step one unit that way, with
						// originalPos and target saved for FixedUpdate's lerp.
						if(encounter[i].moveN ||encounter[i].moveE ||encounter[i].moveS ||encounter[i].moveW  )
						{
							movers++;
							encounter[i].move=true;
							encounter[i].originalPos = encounter[i].g.transform.position;
							if(encounter[i].moveN)
							{
								encounter[i].target = encounter[i].g.transform.position + new Vector3(0,0,1);
							}
							if(encounter[i].moveE)
							{
								encounter[i].target = encounter[i].g.transform.position + new Vector3(1,0,0);
							}
							if(encounter[i].moveS)
							{
								encounter[i].target = encounter[i].g.transform.position + new Vector3(0,0,-1);
							}
							if(encounter[i].moveW)
							{
								encounter[i].target = encounter[i].g.transform.position + new Vector3(-1,0,0);
							}
						}
					}
					else
					{
						//Move Towards Player
						int x=0;
						int z=0;
						// Sign of each axis offset toward the player; a cast to int truncates, so
						// offsets smaller than 1 count as 0. Example: monster at (5,0,2), player
						// at (2,0,4) gives dtp (-3,0,2), so x is -1 and z is 1.
						Vector3 dtp = player.transform.position-encounter[i].g.transform.position;
						if((int)dtp.x!=0)
						{
							x=(int)(dtp.x / Mathf.Abs(dtp.x));
						}
						if((int)dtp.z!=0)
						{
							z=(int)(dtp.z / Mathf.Abs(dtp.z));
						}
						// Chasing ignores the previous heading: all flags are cleared and chosen
						// again from the offset.
						encounter[i].moveN=false;
						encounter[i].moveE=false;
						encounter[i].moveS=false;
						encounter[i].moveW=false;
						// For a diagonal offset the larger axis goes first and the other is the
						// fallback; with equal axes a coin flip picks one if both cells are open.
						// In the example above |3| > |2|, so it tries west, then north.
						if(x==1 && z==1)
						{
							if(Mathf.Abs((int)dtp.x)==Mathf.Abs((int)dtp.z))
							{
								if(checkE && checkN)
								{
									if(Random.Range(0,100)>50)
									{
										encounter[i].moveE=true;
									}
									else
									{
										encounter[i].moveN=true;
									}
								}
								else 
								{
									if(checkE)encounter[i].moveE = true;
									if(checkN)encounter[i].moveN = true;
								}
							}
							else if(Mathf.Abs((int)dtp.x)>Mathf.Abs((int)dtp.z))
							{
								if(checkE)encounter[i].moveE = true;
								else if(checkN)encounter[i].moveN = true;
							}
							else
							{
								if(checkN)encounter[i].moveN = true;
								else if(checkE)encounter[i].moveE = true;
							}
						}
						// A straight-line offset has only one candidate; if that cell is taken the
						// monster waits.
						if(x==1 && z==0)
						{
							if(checkE)encounter[i].moveE = true;
						}
						
						if(x==1 && z==-1)
						{
							if(Mathf.Abs((int)dtp.x)==Mathf.Abs((int)dtp.z))
							{
								if(checkE && checkS)
								{
									if(Random.Range(0,100)>50)
									{
										encounter[i].moveE=true;
									}
									else
									{
										encounter[i].moveS=true;
									}
								}
								else 
								{
									if(checkE)encounter[i].moveE = true;
									if(checkS)encounter[i].moveS = true;
								}
							}
							else if(Mathf.Abs((int)dtp.x)>Mathf.Abs((int)dtp.z))
							{
								if(checkE)encounter[i].moveE = true;
								else if(checkS)encounter[i].moveS = true;
							}
							else
							{
								if(checkS)encounter[i].moveS = true;
								else if(checkE)encounter[i].moveE = true;
							}
						}
						
						if(x==0 && z==-1)
						{
							if(checkS)encounter[i].moveS = true;
						}
						
						if(x==-1 && z==-1)
						{
							if(Mathf.Abs((int)dtp.x)==Mathf.Abs((int)dtp.z))
							{
								if(checkW && checkS)
								{
									if(Random.Range(0,100)>50)
									{
										encounter[i].moveW=true;
									}
									else
									{
										encounter[i].moveS=true;
									}
								}
								else 
								{
									if(checkW)encounter[i].moveW = true;
									if(checkS)encounter[i].moveS = true;
								}
							}
							else if(Mathf.Abs((int)dtp.x)>Mathf.Abs((int)dtp.z))
							{
								if(checkW)encounter[i].moveW = true;
								else if(checkS)encounter[i].moveS = true;
							}
							else
							{
								if(checkS)encounter[i].moveS = true;
								else if(checkW)encounter[i].moveW = true;
							}
						}
						
						if(x==-1 && z==0)
						{
							if(checkW)encounter[i].moveW = true;
						}
						
						if(x==-1 && z==1)
						{
							if(Mathf.Abs((int)dtp.x)==Mathf.Abs((int)dtp.z))
							{
								if(checkW && checkN)
								{
									if(Random.Range(0,100)>50)
									{
										encounter[i].moveW=true;
									}
									else
									{
										encounter[i].moveN=true;
									}
								}
								else 
								{
									if(checkW)encounter[i].moveW = true;
									if(checkN)encounter[i].moveN = true;
								}
							}
							else if(Mathf.Abs((int)dtp.x)>Mathf.Abs((int)dtp.z))
							{
								if(checkW)encounter[i].moveW = true;
								else if(checkN)encounter[i].moveN = true;
							}
							else
							{
								if(checkN)encounter[i].moveN = true;
								else if(checkW)encounter[i].moveW = true;
							}
						}
						
						if(x==0 && z==1)
						{
							if(checkN)encounter[i].moveN = true;
						}
	
						if(encounter[i].moveN ||encounter[i].moveE ||encounter[i].moveS ||encounter[i].moveW  )
						{
							movers++;
							encounter[i].move=true;
							encounter[i].originalPos = encounter[i].g.transform.position;
							if(encounter[i].moveN)
							{
								encounter[i].target = encounter[i].g.transform.position + new Vector3(0,0,1);
							}
							if(encounter[i].moveE)
							{
								encounter[i].target = encounter[i].g.transform.position + new Vector3(1,0,0);
							}
							if(encounter[i].moveS)
							{
								encounter[i].target = encounter[i].g.transform.position + new Vector3(0,0,-1);
							}
							if(encounter[i].moveW)
							{
								encounter[i].target = encounter[i].g.transform.position + new Vector3(-1,0,0);
							}
						}
						
					}
					// Keeps a single heading for the next turn's wander logic, checking north,
					// east, south and west in that order.
					if(encounter[i].moveN)
					{
						encounter[i].moveE=false;
						encounter[i].moveS=false;
						encounter[i].moveW=false;
					}
					if(encounter[i].moveE)
					{
						encounter[i].moveN=false;
						encounter[i].moveS=false;
						encounter[i].moveW=false;
					}
					if(encounter[i].moveS)
					{
						encounter[i].moveE=false;
						encounter[i].moveN=false;
						encounter[i].moveW=false;
					}
					if(encounter[i].moveW)
					{
						encounter[i].moveE=false;
						encounter[i].moveS=false;
						encounter[i].moveN=false;
					}
				}
			}
		}
		// Starts the clock for the first monster animation in FixedUpdate.
		actionTime=Time.time;
		// With nothing queued the player may act again right away.
		if(movers < 1 && attackers<1)
		{
			waitForInput = true;
		}
	}
	
	/// <summary>
	/// Resolves a buffered attack (buffer 4 or 5) toward dir, using 8 for north, 2 for east, 4 for
	/// south and 6 for west. Any other buffered value is cleared at the end without effect.
	/// </summary>
	void PlayerAttack(int dir)
	{
		int x = (int)player.transform.position.x;
		int z = (int)player.transform.position.z;
		// Both melee and ranged input first try the adjacent cell, so ranged input next to a
		// monster becomes a close attack passed to AttackProcess with eqslot 5.
		if(buffer == 4 || buffer == 5)
		{
		
			// x and z are the player's cell; targetPos is the adjacent cell that AttackProcess
			// looks up and the lunge animation heads toward.
			if(dir==8 && CheckEnemy(8))
			{
				originalPos = new Vector3(x,0,z);
				targetPos = new Vector3(x,0,z+1);
				attack = true;
				inputTime = Time.time;
				waitForInput=false;
				AttackProcess(targetPos, buffer);
				buffer=0;
			}
			
			if(dir==2 && CheckEnemy(2))
			{
				originalPos = new Vector3(x,0,z);
				targetPos = new Vector3(x+1,0,z);
				attack = true;
				inputTime = Time.time;
				waitForInput=false;
				AttackProcess(targetPos, buffer);
				buffer=0;
			}
			
			if(dir==4 && CheckEnemy(4))
			{
				originalPos = new Vector3(x,0,z);
				targetPos = new Vector3(x,0,z-1);
				attack = true;
				inputTime = Time.time;
				waitForInput=false;
				AttackProcess(targetPos, buffer);
				buffer=0;
			}
			
			if(dir==6 && CheckEnemy(6))
			{
				originalPos = new Vector3(x,0,z);
				targetPos = new Vector3(x-1,0,z);
				attack = true;
				inputTime = Time.time;
				waitForInput=false;
				AttackProcess(targetPos, buffer);
				buffer=0;
			}
			
			// A ranged shot needs no close attack this turn, a ranged item in equip slot 5 and
			// buffer still 5.
			if(attack == false && d.it[d.equipSlot[5]].ranged && buffer == 5 )
			{
				// A selected target is used without any range or line-of-sight check.
				if(SelectedEncounter)
				{
					originalPos = new Vector3(x,0,z);
					targetPos = new Vector3(SelectedEncounter.transform.position.x,0,SelectedEncounter.transform.position.z);
					SelectedEncounter=null;
					attack = true;
					inputTime = Time.time;
					waitForInput=false;
					AttackRangedProcess(targetPos);
					buffer=0;
					// Resetting targetPos to the player's position means the following attack
					// animation lunges nowhere, yet its one-second timer still runs before MoveDM.
					targetPos = player.transform.position;
				}
				else
				{
					
					//find something behind something else
					int foundTarget = -1;
					// Looks for an encounter 2 to 5 cells ahead in the facing line with a clear
					// Linecast to the player. Exact float comparisons work because FixedUpdate
					// snaps encounters onto whole cells after each step. If several match, the
					// last one in list order wins, not the nearest.
					for (int i=0; i<encounter.Count; i++)
					{
						if(dir==8 && encounter[i].g.transform.position.x==x)
						{
							if(encounter[i].g.transform.position.z==z+2)
							{
								if(Physics.Linecast(encounter[i].g.transform.position, player.transform.position))
								{}
								else
								{
									foundTarget=i;
								}
							}
							if(encounter[i].g.transform.position.z==z+3)
							{
								if(Physics.Linecast(encounter[i].g.transform.position, player.transform.position))
								{}
								else
								{
									foundTarget=i;
								}
							}
							if(encounter[i].g.transform.position.z==z+4)
							{
								if(Physics.Linecast(encounter[i].g.transform.position, player.transform.position))
								{}
								else
								{
									foundTarget=i;
								}
							}
							if(encounter[i].g.transform.position.z==z+5)
							{
								if(Physics.Linecast(encounter[i].g.transform.position, player.transform.position))
								{}
								else
								{
									foundTarget=i;
								}
							}
						}
						
						if(dir==2 && encounter[i].g.transform.position.z==z)
						{
							if(encounter[i].g.transform.position.x==x+2)
							{
								if(Physics.Linecast(encounter[i].g.transform.position, player.transform.position))
								{}
								else
								{
									foundTarget=i;
								}
							}
							if(encounter[i].g.transform.position.x==x+3)
							{
								if(Physics.Linecast(encounter[i].g.transform.position, player.transform.position))
								{}
								else
								{
									foundTarget=i;
								}
							}
							if(encounter[i].g.transform.position.x==x+4)
							{
								if(Physics.Linecast(encounter[i].g.transform.position, player.transform.position))
								{}
								else
								{
									foundTarget=i;
								}
							}
							if(encounter[i].g.transform.position.x==x+5)
							{
								if(Physics.Linecast(encounter[i].g.transform.position, player.transform.position))
								{}
								else
								{
									foundTarget=i;
								}
							}
						
						}
						
						if(dir==4 && encounter[i].g.transform.position.x==x)
						{
							if(encounter[i].g.transform.position.z==z-2)
							{
								if(Physics.Linecast(encounter[i].g.transform.position, player.transform.position))
								{}
								else
								{
									foundTarget=i;
								}
							}
							if(encounter[i].g.transform.position.z==z-3)
							{
								if(Physics.Linecast(encounter[i].g.transform.position, player.transform.position))
								{}
								else
								{
									foundTarget=i;
								}
							}
							if(encounter[i].g.transform.position.z==z-4)
							{
								if(Physics.Linecast(encounter[i].g.transform.position, player.transform.position))
								{}
								else
								{
									foundTarget=i;
								}
							}
							if(encounter[i].g.transform.position.z==z-5)
							{
								if(Physics.Linecast(encounter[i].g.transform.position, player.transform.position))
								{}
								else
								{
									foundTarget=i;
								}
							}
						}
						
						if(dir==6 && encounter[i].g.transform.position.z==z)
						{
							if(encounter[i].g.transform.position.x==x-2)
							{
								if(Physics.Linecast(encounter[i].g.transform.position, player.transform.position))
								{}
								else
								{
									foundTarget=i;
								}
							}
							if(encounter[i].g.transform.position.x==x-3)
							{
								if(Physics.Linecast(encounter[i].g.transform.position, player.transform.position))
								{}
								else
								{
									foundTarget=i;
								}
							}
							if(encounter[i].g.transform.position.x==x-4)
							{
								if(Physics.Linecast(encounter[i].g.transform.position, player.transform.position))
								{}
								else
								{
									foundTarget=i;
								}
							}
							if(encounter[i].g.transform.position.x==x-5)
							{
								if(Physics.Linecast(encounter[i].g.transform.position, player.transform.position))
								{}
								else
								{
									foundTarget=i;
								}
							}
						}
					}
					// With no target found, no turn passes and the input is dropped.
					if(foundTarget>-1)
					{
						targetPos = new Vector3(encounter[foundTarget].g.transform.position.x,0,encounter[foundTarget].g.transform.position.z);
						originalPos = new Vector3(x,0,z);
						attack = true;
						inputTime = Time.time;
						waitForInput=false;
						AttackRangedProcess(targetPos);
						buffer=0;
						targetPos = player.transform.position;
					}
				}
			}
			
			// Always clears the buffer so an attack that could not be made does not retrigger on
			// the next FixedUpdate.
			buffer=0;
		}
	}
	
	/// <summary>
	/// True when any live monster stands on the neighbouring cell in dir; the float position is
	/// compared directly with the integer encounter cell.
	/// </summary>
	bool CheckEnemy(int dir)
	{
		bool check = false;
		for (int i=0; i<encounter.Count; i++)
		{
			if(encounter[i].type>0 && encounter[i].hp>0)
			{
				switch(dir)
				{
					case 8: //North
					if(encounter[i].x==player.transform.position.x)
					{
						if(encounter[i].z==player.transform.position.z+1)
						{
							check=true;
						}
					}
					break;
					case 2: //East
					if(encounter[i].x==player.transform.position.x+1)
					{
						if(encounter[i].z==player.transform.position.z)
						{
							check=true;
						}
					}
					break;
					case 4: //South
					if(encounter[i].x==player.transform.position.x)
					{
						if(encounter[i].z==player.transform.position.z-1)
						{
							check=true;
						}
					}
					break;
					case 6: //west
					if(encounter[i].x==player.transform.position.x-1)
					{
						if(encounter[i].z==player.transform.position.z)
						{
							check=true;
						}
					}
					break;
					default:
					break;
				}
			}
		}
		return check;
	}

	/// <summary>
	/// One monster attack on the player: a 1 to 20 roll that meets the monster's thac0 minus the
	/// player's defense lands a hit.
	/// </summary>
	public void DefenseProcess(int id)
	{
		int roll =Random.Range(1,21);
		int def = d.characterDefense;
		// Example: thac0 15 against defense 3 needs 12 or more, so rolls 12 to 20 hit, 9 in 20.
		int thac0 = d.m[encounter[id].type].thac0-def;
		if(thac0<=roll)
		{
			playerDamage.Emit(1);
			// Damage from damageMin to damageMax inclusive, saved at once through
			// EncryptedPlayerPrefs.
			int dmg = Random.Range(d.m[encounter[id].type].damageMin,d.m[encounter[id].type].damageMax+1);
			d.characterHealth-=dmg;
			EncryptedPlayerPrefs.SetInt("characterHealth", d.characterHealth);
			// Health below 1 shows the game-over popup and stores characterIsReady as 0;
			// FixedUpdate accepts no further moves once health is not above 0.
			if(d.characterHealth<1)
			{
				d.LeaderboardsAndAchievements(0);
				print(d.characterLevel);
				d.HallOfHeroes();
				popup=2;
				d.characterIsReady=0;
				EncryptedPlayerPrefs.SetInt("characterIsReady", d.characterIsReady);
			}		
		}
	}
	
	/// <summary>
	/// The parameter targetPos hides the field of the same name, so every use of targetPos inside
	/// this method refers to the passed value.
	/// </summary>
	public void AttackRangedProcess (Vector3 targetPos)
	{
		int roll =Random.Range(1,21);
		int hit=-1;
		// Distance beyond 2 raises the roll needed: at distance 4 range is 2, and for
		// characterClass 2 it is halved to 1 by integer division.
		int range=(int)(Vector3.Distance(targetPos, originalPos)-2);
		
		if(d.characterClass==2)
		{
			range=range/2;
		}
		// Picks the last encounter whose truncated position equals the target cell.
		for (int i=0; i<encounter.Count; i++)
		{
			if((int)targetPos.x==(int)encounter[i].g.transform.position.x)
			{
				if((int)targetPos.z==(int)encounter[i].g.transform.position.z)
				{
					hit=i;
				}
			}
		}
		// Chests are ignored, and then no turn is spent.
		if(hit>-1 && encounter[hit].type>0)
		{
			int def = d.m[encounter[hit].type].ac;
			// A hit needs roll >= characterAttack - ac + range. Example: attack 12, ac 4, distance
			// 4 gives 10, so rolls 10 to 20 hit, 11 in 20.
			int atk = d.characterAttack-def+range;
			playerRanged.Emit(1);
			if(atk<=roll)
			{
				int dmg = Random.Range(d.characterDamageMin,d.characterDamageMax+1);
				encounter[hit].hp-=dmg;
				if(encounter[hit].hp<1)
				{
					// Disabling the collider right away stops the dying monster from blocking
					// Linecasts during the half-second before Destroy.
					goToDestroy = encounter[hit].g;
					encounter[hit].g.collider.enabled = false;
					LootEnemy(hit);
					d.AddXp(d.m[encounter[hit].type].xp);
				}
			}
			attack = true;
			inputTime = Time.time;
			waitForInput=false;
			buffer=0;
			// The entry is removed only after LootEnemy and AddXp have read it by index, since
			// removal shifts later indices.
			if(goToDestroy)
			{
				encounter.RemoveAt(hit);
				Destroy (goToDestroy, 0.5f);
			}
			targetPos=originalPos;
		}
	}

	/// <summary>
	/// Melee counterpart of AttackRangedProcess: no range term, particles only on a hit, and eqslot
	/// 4 draws damage from the L range.
	/// </summary>
	public void AttackProcess (Vector3 targetPos, int eqslot)
	{
		int roll =Random.Range(1,21);
		int hit=-1;
		// Takes the last encounter on the target cell; the caller has already confirmed through
		// CheckEnemy that a live monster is there.
		for (int i=0; i<encounter.Count; i++)
		{
			if((int)targetPos.x==(int)encounter[i].g.transform.position.x)
			{
				if((int)targetPos.z==(int)encounter[i].g.transform.position.z)
				{
					hit=i;
				}
			}
		}
		if(hit>-1)
		{
			int def = d.m[encounter[hit].type].ac;
			// A hit needs roll >= characterAttack - ac, e.g. attack 12 against ac 4 needs 8 or
			// more.
			int atk = d.characterAttack-def;
			if(atk<=roll)
			{
				playerAttack.Emit(1);
				int dmg = Random.Range(d.characterDamageMin,d.characterDamageMax+1);
				if(eqslot==4) //two-handed weapon
				{
					dmg = Random.Range(d.characterDamageMinL,d.characterDamageMaxL+1);
				}
				encounter[hit].hp-=dmg;
				// Same kill sequence as the ranged attack: collider off, loot and xp read by
				// index, then removal and a delayed Destroy.
				if(encounter[hit].hp<1)
				{
					goToDestroy = encounter[hit].g;
					encounter[hit].g.collider.enabled = false;
					LootEnemy(hit);
					d.AddXp(d.m[encounter[hit].type].xp);
				}
			}
			attack = true;
			inputTime = Time.time;
			waitForInput=false;
			buffer=0;
			if(goToDestroy)
			{
				encounter.RemoveAt(hit);
				Destroy (goToDestroy, 0.5f);
			}
		}
	}
	
	/// <summary>
	/// Advances whichever animation is running while input is closed, and otherwise turns the
	/// buffered action into a new player action. Each animation branch clears buffer so input made
	/// meanwhile is thrown away.
	/// </summary>
	void FixedUpdate() 
	{
		int x = (int)player.transform.position.x;
		int z = (int)player.transform.position.z;
		
		
			if(waitForInput==false)
			{
				// A step waits while attackers is above 0, so monsters found by CheckAttack strike
				// before the player leaves the cell.
				if((attackers==0)&&(run==true))
				{
					buffer=0;
					// Reaches the target when (Time.time-inputTime)*2 hits 1, i.e. after 0.5 s;
					// Lerp clamps beyond that, and the snap below ends the step and starts the
					// enemy phase.
					player.transform.position=Vector3.Lerp(originalPos, targetPos, (Time.time-inputTime)*runSpeed);
					if(Vector3.Distance(player.transform.position, targetPos)<0.002f)
					{
						player.transform.position=targetPos;
						run = false;
						MoveDM();
					}
				}
				if(attack == true)
				{
					buffer=0;
					// sin(t*4)/4 moves at most a quarter of the way toward the target (near t 0.39
					// s); after about 0.79 s the factor turns negative and Lerp clamps it to the
					// start.
					player.transform.position=Vector3.Lerp(originalPos, targetPos, Mathf.Sin((Time.time-inputTime)*4)/4);
		
					// After one second the player is put back and the monsters take their turn.
					if(Time.time-inputTime>1)
					{
						player.transform.position = originalPos;
						x = (int)player.transform.position.x;
						z = (int)player.transform.position.z;
						attack = false;
						MoveDM();
					}
				}
				
				if(turnR==true || turnL==true)
				{
					buffer=0;
					// LerpAngle follows the shorter arc, so 180 to -90 turns 90 degrees rather
					// than 270; at speed 4 the turn ends after 0.25 s.
					player.transform.eulerAngles=new Vector3(0,Mathf.LerpAngle(originalDir,targetDir,(Time.time-inputTime)*turnSpeed),0);
					
					// On arrival the facing flags move one step: right turns go N to E to S to W
					// and back to N, left turns the other way.
					if(facingN==true)
					{
						if(Mathf.Abs(Mathf.DeltaAngle(player.transform.eulerAngles.y, targetDir))<0.001f)
						{
							player.transform.eulerAngles=new Vector3(0,targetDir,0);
							facingN=false;
							if(turnL==true)
							{
								turnL=false;
								facingW=true;
							}
							if(turnR==true)
							{
								turnR=false;
								facingE=true;
							}
						}
					}
					else if(facingS==true)
					{
						if(Mathf.Abs(Mathf.DeltaAngle(player.transform.eulerAngles.y, targetDir))<0.001f)
						{
							player.transform.eulerAngles=new Vector3(0,targetDir,0);
							facingS=false;
							if(turnL==true)
							{
								turnL=false;
								facingE=true;
							}
							if(turnR==true)
							{
								turnR=false;
								facingW=true;
							}
						}
					}
					else if(facingE==true)
					{
						if(Mathf.Abs(Mathf.DeltaAngle(player.transform.eulerAngles.y, targetDir))<0.001f)
						{
							player.transform.eulerAngles=new Vector3(0,targetDir,0);
							facingE=false;
							if(turnL==true)
							{
								turnL=false;
								facingN=true;
							}
							if(turnR==true)
							{
								turnR=false;
								facingS=true;
							}
						}
					}
					else if(facingW==true)
					{
						if(Mathf.Abs(Mathf.DeltaAngle(player.transform.eulerAngles.y, targetDir))<0.001f)
						{
							player.transform.eulerAngles=new Vector3(0,targetDir,0);
							facingW=false;
							if(turnL==true)
							{
								turnL=false;
								facingS=true;
							}
							if(turnR==true)
							{
								turnR=false;
								facingN=true;
							}
						}
					}
				}
				
				// Monster steps play one at a time and only while no player animation runs; the
				// break after the first moving entry makes them follow one another.
				if(movers>0 && run!=true && turnL!=true && turnR!=true && attack!=true)
				{
					buffer=0;
					for (int i=0; i<encounter.Count; i++)
					{
						if(encounter[i].move==true)
						{
							// The factor reaches 1 at 0.25 s and the monster waits there until 0.5
							// s before its cell is updated.
							encounter[i].g.transform.position=Vector3.Lerp(encounter[i].originalPos, encounter[i].target, (Time.time-actionTime)*4);
							if(Time.time-actionTime>0.5f)
							{
								encounter[i].move=false;
								encounter[i].g.transform.position=encounter[i].target;
								// The encounter's grid cell follows the object only after the step
								// ends, so lookups by cell see the old position until then.
								encounter[i].x = (int) encounter[i].g.transform.position.x;
								encounter[i].z = (int) encounter[i].g.transform.position.z;
								movers--;
								actionTime = Time.time;
							}
							break;
						}
					}
				}
				
				// Attacks start only after every queued step has finished.
				if(movers==0 && attackers>0 && turnL!=true && turnR!=true && attack!=true )
				{
					buffer=0;
					for (int i=0; i<encounter.Count; i++)
					{
						if(encounter[i].attack==true)
						{
							// sin(t*4)/2 lunges at most halfway to the player; once the factor
							// turns negative, Lerp clamps the monster back to its start.
							encounter[i].g.transform.position=Vector3.Lerp(encounter[i].originalPos, encounter[i].target, Mathf.Sin((Time.time-actionTime)*4)/2);
							// attackersVisual equals attackers only until this attacker's hit is
							// applied, so DefenseProcess runs once, 0.25 s into the lunge.
							if(Time.time-actionTime>0.25f)
							{
								if(attackersVisual==attackers)
								{
									attackersVisual--;
									DefenseProcess(i);
								}
							}
							if(Time.time-actionTime>1)
							{
								encounter[i].attack=false;
								attackers--;
								actionTime = Time.time;
								// Restarts the player timer too, so a step held back by these
								// attacks begins its lerp from the start.
								inputTime = Time.time;
							}
							break;
						}
					}
				}
				// Input reopens only when everything is idle and fade is 1, which keeps it closed
				// during fades and rests.
				if(movers==0 && attackers==0 && run!=true && turnL!=true && turnR!=true && attack!=true && fade==1)
				{
					waitForInput=true;
				}
			}
			
			// Buffered actions are read only between turns and while the player is alive.
			if(waitForInput == true && buffer>0 && d.characterHealth>0 )
			{
				if(facingN == true)
				{
					if(buffer == 1)
					{
						// Yaw 0 is north, 90 east, 180 south and -90 west; each facing block maps
						// buffer 1 and 2 onto those angles.
						originalDir = 0;
						targetDir = 90;
						turnR = true;
						inputTime = Time.time;
						waitForInput=false;
						buffer=0;
					}
					if(buffer == 2)
					{
						originalDir = 0;
						targetDir = -90;
						turnL = true;
						inputTime = Time.time;
						waitForInput=false;
						buffer=0;
					}
					// A blocked cell leaves buffer at 3; PlayerAttack below then clears it, so the
					// input is dropped.
					if(buffer == 3 && run==false)
					{
						if(Unblocked(x,z+1))
						{
							originalPos = new Vector3(x,0,z);
							targetPos = new Vector3(x,0,z+1);
							run=true;
							inputTime = Time.time;
							waitForInput=false;
							buffer=0;
							// Monsters next to the cell being left get their attacks before the
							// step plays.
							CheckAttack();
						}
					}
					// Called for every facing block; it does nothing unless buffer is 4 or 5.
					PlayerAttack(8);
				}
				if(facingE == true)
				{
					if(buffer == 1)
					{
						originalDir = 90;
						targetDir = 180;
						turnR = true;
						inputTime = Time.time;
						waitForInput=false;
						buffer=0;
					}
					if(buffer == 2)
					{
						originalDir = 90;
						targetDir = 0;
						turnL = true;
						inputTime = Time.time;
						waitForInput=false;
						buffer=0;
					}
					if(buffer == 3 && run==false)
					{
						if(Unblocked(x+1,z))
						{
							originalPos = new Vector3(x,0,z);
							targetPos = new Vector3(x+1,0,z);
							run=true;
							inputTime = Time.time;
							waitForInput=false;
							buffer=0;	
							CheckAttack();
						}
					}
					PlayerAttack(2);
				}
				if(facingS == true)
				{
					if(buffer == 1)
					{
						originalDir = 180;
						targetDir = -90;
						turnR = true;
						inputTime = Time.time;
						waitForInput=false;
						buffer=0;
					}
					if(buffer == 2)
					{
						originalDir = 180;
						targetDir = 90;
						turnL = true;
						inputTime = Time.time;
						waitForInput=false;
						buffer=0;
					}
					if(buffer == 3 && run==false)
					{
						if(Unblocked(x,z-1))
						{
							originalPos = new Vector3(x,0,z);
							targetPos = new Vector3(x,0,z-1);
							run=true;
							inputTime = Time.time;
							waitForInput=false;
							buffer=0;	
							CheckAttack();				
						}
					}
					PlayerAttack(4);
				}
				if(facingW == true)
				{
					if(buffer == 1)
					{
						originalDir = -90;
						targetDir = 0;
						turnR = true;
						inputTime = Time.time;
						waitForInput=false;
						buffer=0;
					}
					if(buffer == 2)
					{
						originalDir = -90;
						targetDir = 180;
						turnL = true;
						inputTime = Time.time;
						waitForInput=false;
						buffer=0;
					}
					if(buffer == 3 && run==false)
					{
						if(Unblocked(x-1,z))
						{
							originalPos = new Vector3(x,0,z);
							targetPos = new Vector3(x-1,0,z);
							run=true;
							inputTime = Time.time;
							waitForInput=false;
							buffer=0;	
							CheckAttack();			
						}
					}
					PlayerAttack(6);
				}
			}
	}

	/// <summary>
	/// Wobbles the compass, keeps the map camera pointing straight down, and turns a single
	/// arrow-key press into an action code in buffer.
	/// </summary>
	void Update () 
	{
		// Eases the compass yaw toward a random angle from -5 to 4 (the int Range excludes 5),
		// which gives a constant small jitter.
		playerCompass.transform.eulerAngles = new Vector3(90, Mathf.LerpAngle(playerCompass.transform.eulerAngles.y, Random.Range(-5,5), Time.deltaTime*2), 0);
		if(screenMode==1)
		{
			playerCamMap.transform.eulerAngles = new Vector3(90,0,0);
		}	
		
		// Cleared every frame so each flag reflects only this frame's GetKeyDown.
		up = false;
		left = false;
		right=false;
		
		if(Input.GetKeyDown("up"))
		up = true;
		
		if(Input.GetKeyDown("right"))
		right=true;
		
		if(Input.GetKeyDown("left"))
		left=true;
		
		// Exactly one key must be pressed this frame; two at once leave buffer unchanged. The
		// value is written even while waitForInput is false, but FixedUpdate clears it during
		// animations.
		if(right==true && left==false && up==false)
		buffer=1;
		else if(left==true && right==false && up==false)
		buffer=2;
		else if(left==false && right==false && up==true)
		buffer=3;	
	}
	
	/// <summary>
	/// Draws frame art over a grid cell; SpecButton calls it after drawing the button so the art
	/// lies on top. sW/16 is integer division, so a 1000-pixel-wide screen gives 62-pixel columns.
	/// </summary>
	void ButtonArtwork(float x, float y, float w, float h, int id)
	{
		GUI.DrawTexture(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h),artworkButton[id]);
	}
	
	void SpecDraw(float x, float y, float w, float h, Texture2D t)
	{
		GUI.DrawTexture(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), t);
	}	
	
	/// <summary>
	/// Scales the origin by 1.01 and 1.02 and the height by 0.93 so icons sit inside their SpecBox
	/// frames; since the origin is scaled, the shift grows with x, e.g. 0.115 columns at x = 11.5.
	/// </summary>
	void ItemDraw(float x, float y, float w, float h, Texture2D t)
	{
		GUI.DrawTexture(new Rect(sW/16*x*1.01f, sH/8*y*1.02f, sW/16*w, sH/8*h*0.93f), t);
	}	
	
	void SpecBox(float x, float y, float w, float h)
	{
		GUIStyle myStyle = new GUIStyle("box");
		myStyle.fontSize = (int)(sH*.06f);
		GUI.Box(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), string.Empty,myStyle);
	}	

	/// <summary>
	/// Draws text in a grid cell with a font of 5% of screen height (36 px on a 720-pixel screen);
	/// the code a picks the anchor, and 0 or any other unlisted value centres it.
	/// </summary>
	void SpecText(float x, float y, float w, float h, string tx, int a)
	{
		GUIStyle myStyle2 = new GUIStyle("box");
		GUIStyle myStyle = new GUIStyle("label");
		myStyle2.fontSize = (int)(sH*.05f);
		myStyle.fontSize = (int)(sH*.05f);
		switch(a)
		{
			case 1: //TextAnchor.UpperRight;
			myStyle2.alignment = TextAnchor.UpperRight;
			myStyle.alignment = TextAnchor.UpperRight;
			break;
			
			case 2: //TextAnchor.MiddleRight;
			myStyle2.alignment = TextAnchor.MiddleRight;
			myStyle.alignment = TextAnchor.MiddleRight;
			break;
			
			case 3: //TextAnchor.LowerRight;
			myStyle2.alignment = TextAnchor.LowerRight;
			myStyle.alignment = TextAnchor.LowerRight;
			break;
			
			case 4: //TextAnchor.LowerCenter;
			myStyle2.alignment = TextAnchor.LowerCenter;
			myStyle.alignment = TextAnchor.LowerCenter;
			break;
			
			case 5: //TextAnchor.LowerLeft;
			myStyle2.alignment = TextAnchor.LowerLeft;
			myStyle.alignment = TextAnchor.LowerLeft;
			break;
			
			case 6: //TextAnchor.MiddleLeft;
			myStyle2.alignment = TextAnchor.MiddleLeft;
			myStyle.alignment = TextAnchor.MiddleLeft;
			break;
			
			case 7: //TextAnchor.UpperLeft;
			myStyle2.alignment = TextAnchor.UpperLeft;
			myStyle.alignment = TextAnchor.UpperLeft;
			break;
			
			case 8: //TextAnchor.UpperCenter;
			myStyle2.alignment = TextAnchor.UpperCenter;
			myStyle.alignment = TextAnchor.UpperCenter;
			break;
			
			default: //TextAnchor.MiddleCenter;
			myStyle2.alignment = TextAnchor.MiddleCenter;
			myStyle.alignment = TextAnchor.MiddleCenter;
			break;
		}
		GUI.Label(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), tx,myStyle);
	}
	

	
	/// <summary>
	/// An invisible click target over an equipment slot, active only on the character sheet (popup
	/// 3) and only when the slot holds an item; clicking unequips it.
	/// </summary>
	void EquipmentButton(float x, float y, float w, float h, int slot)
	{
		if(popup==3)
		{
			if(d.equipSlot[slot]>0 && GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), string.Empty))
			{
				d.UnEquip(slot);
			}	
		}
	}
	
	/// <summary>
	/// Clicking a filled inventory cell selects it, and clicking the selected cell again clears
	/// focus; while focus is set, OnGUI swaps the page buttons for Equip and Drop.
	/// </summary>
	void InventoryButton(float x, float y, float w, float h, int id)
	{
		if(popup==3)
		{
			if(d.inventorySlot[id+(paginator*9)]>0 && GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), string.Empty))
			{
				if(focus==id)
				{
					focus=-1;
				}
				else
				{
					focus=id;
				}
			}
		}
	}
	
	/// <summary>
	/// Draws and handles one button by id. Movement and attack buttons only write buffer, which
	/// FixedUpdate acts on; while an action is unavailable a 50% black overlay dims the button.
	/// </summary>
	void SpecButton(float x, float y, float w, float h, int id)
	{
		GUIStyle myStyle = new GUIStyle("button");
		myStyle.fontSize = (int)(sH*.06f);
		switch(id)
		{
		case(1):  //turn right arrow
			if(GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), string.Empty,myStyle))
			{
				// Clicks during an animation are ignored rather than queued.
				if(waitForInput==true)
				{
					buffer=1;
				}
			}
			GUI.DrawTexture(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), artworkButton[6]);
			if(waitForInput==false)
			{
				// GUI.color tints later draws, so it is reset to opaque white straight after the
				// overlay.
				GUI.color = new Color(0,0,0,0.5f);
				GUI.DrawTexture(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), black);
				GUI.color = new Color(1,1,1,1f);
			}
			ButtonArtwork(x,y,w,h,1);
			break;
		case(2): //west (left) arrow
			if(GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), string.Empty,myStyle))
			{
				if(waitForInput==true)
				{
					buffer=2;
				}
			}
			GUI.DrawTexture(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), artworkButton[5]);
			if(waitForInput==false)
			{
				GUI.color = new Color(0,0,0,0.5f);
				GUI.DrawTexture(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), black);
				GUI.color = new Color(1,1,1,1f);
			}
			ButtonArtwork(x,y,w,h,1);
			break;
		case(3): //forward (up) arrow
			if(GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), string.Empty,myStyle))
			{
				if(waitForInput==true)
				{
					buffer=3;
				}
			}
			GUI.DrawTexture(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), artworkButton[4]);
			if(waitForInput==false)
			{
				GUI.color = new Color(0,0,0,0.5f);
				GUI.DrawTexture(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), black);
				GUI.color = new Color(1,1,1,1f);
			}
			ButtonArtwork(x,y,w,h,1);
			break;
		case(4): //melee
			if(GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), "B",myStyle))
			{
				// Only a weapon in equip slot 4 enables melee input.
				if(waitForInput==true && d.it[d.equipSlot[4]].weapon==true && d.equipSlot[4]>0)
				{
					buffer=4;
				}
			}
			if(d.equipSlot[4]>0)
			{
				ItemDraw (0,6.5f,1.5f,1.5f,d.itemArtTexture[d.equipSlot[4]]);
			}
			if(waitForInput==false || d.it[d.equipSlot[4]].weapon==false || d.equipSlot[4]==0)
			{
				GUI.color = new Color(0,0,0,0.5f);
				GUI.DrawTexture(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), black);
				GUI.color = new Color(1,1,1,1f);
			}
			ButtonArtwork(x,y,w,h,1);
			break;
		case(5): //ranged
			if(GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), "J",myStyle))
			{
				// Ranged input is accepted without checking the item; PlayerAttack checks for a
				// ranged item before shooting.
				if(waitForInput==true)
				{
					buffer=5;
				}
			}
			if(d.equipSlot[5]>0)
			{
				ItemDraw (2,6.5f,1.5f,1.5f,d.itemArtTexture[d.equipSlot[5]]);
			}
			if(waitForInput==false)
			{
				GUI.color = new Color(0,0,0,0.5f);
				GUI.DrawTexture(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), black);
				GUI.color = new Color(1,1,1,1f);
			}
			// An empty ranged slot shows artworkTexture[2] at the fixed ranged-button cell.
			if(d.equipSlot[5]==0)
			{
				GUI.DrawTexture(new Rect(sW/16*2, sH/8*6.5f, sW/16*1.5f, sH/8*1.5f), artworkTexture[2]);
			}
			
			ButtonArtwork(x,y,w,h,1);
			break;
		case(6):  //character
			if(GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), "Character",myStyle))
			{
				if(waitForInput==true)
				{
					focus=-1;
					popup=3;
				}
			}
			if(waitForInput==false)
			{
				GUI.color = new Color(0,0,0,0.5f);
				GUI.DrawTexture(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), black);
				GUI.color = new Color(1,1,1,1f);
			}
			ButtonArtwork(x,y,w,h,0);
			break;
		case(7): 
			if(GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), "Spells",myStyle))
			{
				if(waitForInput==true)
				{

				}
			}
			if(waitForInput==false)
			{
				GUI.color = new Color(0,0,0,0.5f);
				GUI.DrawTexture(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), black);
				GUI.color = new Color(1,1,1,1f);
			}
			ButtonArtwork(x,y,w,h,0);
			break;
		case(8): 
			if(GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), "Map",myStyle))
			{
				if(waitForInput==true)
				{
					// Toggles between the first-person camera with its light and the map camera
					// under full white ambient light; returning sets ambient back to black.
					if(screenMode==0)
					{
						playerCamMap.SetActive(true);
						playerCam.SetActive(false);
						playerLight.SetActive(false);
						RenderSettings.ambientLight = new Color(1,1,1);
						screenMode=1;
						zoomlevel=1;
					}
					else
					{
						playerCamMap.SetActive(false);
						playerCam.SetActive(true);
						playerLight.SetActive(true);
						RenderSettings.ambientLight = new Color(0,0,0);
						screenMode=0;
					}
				}
			}
			if(waitForInput==false)
			{
				GUI.color = new Color(0,0,0,0.5f);
				GUI.DrawTexture(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), black);
				GUI.color = new Color(1,1,1,1f);
			}
			ButtonArtwork(x,y,w,h,0);
			break;	
	
		case(9):  //yes enter new level
			if(fade!=2)
			{
				if(GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), "Ok",myStyle))
				{
					// Advances to the next layer and awards levelID*10 xp, e.g. leaving layer
					// index 0 gives 10. The fade-out that follows loads the ingame scene, since
					// popup stays 1 while the player stands on the exit.
					d.levelID++;
					int xp = d.levelID*10;
					d.AddXp(xp);
					d.LeaderboardsAndAchievements(0);
					d.LeaderboardsAndAchievements(1);
					d.Unlock();
					EncryptedPlayerPrefs.SetInt("levelID", d.levelID);
					waitForInput=false;
					fadeTime = Time.time;
					fade=2;
				}
			}
			ButtonArtwork(x,y,w,h,0);
			break;
			
			case(10): //ok you're dead, fade and go back to menu
			if(fade!=2)
			{
				if(GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), "Ok",myStyle))
				{
					// With popup 2 the fade-out ends by loading the menu scene.
					fadeTime = Time.time;
					fade=2;
				}
			}
			ButtonArtwork(x,y,w,h,0);
			break;
			
			case(11): //character screen
			if(GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), "Back",myStyle))
			{
				popup=0;
			}
			ButtonArtwork(x,y,w,h,0);
			break;
			
			case(12): //inv page left
			if(GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), "<<",myStyle))
			{
				paginator--;
				// Pages wrap around: with 27 slots the last index 26 gives (26)/9 = 2, so pages
				// run 0 to 2.
				if(paginator<0)
				{
					paginator=(d.inventorySlot.Length-1)/9;
				}
			}
			ButtonArtwork(x,y,w,h,1);
			break;
			
			case(13): //inv page right
			if(GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), ">>",myStyle))
			{
				paginator++;
				if(paginator>(d.inventorySlot.Length-1)/9)
				{
					paginator=0;
				}
			}
			ButtonArtwork(x,y,w,h,1);
			break;
			
			case(14): //menu exit
			if(GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), "Exit to menu",myStyle))
			{
				popup=4;
			}
			ButtonArtwork(x,y,w,h,2);
			break;
			
			case(15): //no button
			if(GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), "No",myStyle))
			{
				popup=3;
			}
			ButtonArtwork(x,y,w,h,0);
			break;
			
			case(16): //yes button
			if(GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), "Yes",myStyle))
			{
				Application.LoadLevel("menu");
			}
			ButtonArtwork(x,y,w,h,0);
			break;
		
			case(17): //rest button
			// Resting is allowed only when every live monster's line to the player is blocked by
			// some collider.
			bool free = true;
			for(int i = 0; i<encounter.Count; i++)
			{
				if(encounter[i].type>0 && encounter[i].hp>0)
				{
					if(Physics.Linecast(encounter[i].g.transform.position, player.transform.position))
					{
							
					}
					else
					{
						free=false;
					}
				}
			}			
			if(GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), "Rest",myStyle))
			{
				// fade 4 starts the rest sequence that OnGUI finishes: either an ambush or a full
				// heal.
				if(waitForInput==true && free==true)
				{
					waitForInput=false;
					fadeTime = Time.time;
					fade=4;
				}
			}
			if(waitForInput==false || free ==false)
			{
				GUI.color = new Color(0,0,0,0.5f);
				GUI.DrawTexture(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), black);
				GUI.color = new Color(1,1,1,1f);
			}
			ButtonArtwork(x,y,w,h,0);
			break;
			
			case(18): //wait button
			if(GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), "Wait",myStyle))
			{
				if(waitForInput==true)
				{
					// Passes the turn: the monsters act and input reopens once they are done.
					waitForInput=false;
					MoveDM();
				}
			}
			if(waitForInput==false)
			{
				GUI.color = new Color(0,0,0,0.5f);
				GUI.DrawTexture(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), black);
				GUI.color = new Color(1,1,1,1f);
			}
			ButtonArtwork(x,y,w,h,0);
			break;
			
			case(19): //listen button
			if(GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), "Listen",myStyle))
			{
				if(waitForInput==true)
				{
					waitForInput=false;
					MoveDM();
				}
			}
			if(waitForInput==false)
			{
				GUI.color = new Color(0,0,0,0.5f);
				GUI.DrawTexture(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), black);
				GUI.color = new Color(1,1,1,1f);
			}
			ButtonArtwork(x,y,w,h,0);
			break;
			
			case(20): //pray button
			if(GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), "Pray",myStyle))
			{
				if(waitForInput==true)
				{

				}
			}
			if(waitForInput==false)
			{
				GUI.color = new Color(0,0,0,0.5f);
				GUI.DrawTexture(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), black);
				GUI.color = new Color(1,1,1,1f);
			}
			ButtonArtwork(x,y,w,h,0);
			break;
			
			case(21): //Start dungeon level (from "Entering..." screen)
			if(GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), "Start",myStyle))
			{
				// Closes the entry splash; clearing dungeonUnlocked means the unlock line is no
				// longer shown on that splash.
				popup=0;
				d.dungeonUnlocked=false;
			}
			ButtonArtwork(x,y,w,h,0);
			break;
			
			case(22): //Begin dungeon and close popup for finding treasure
			if(GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), "Ok",myStyle))
			{
				// Runs the enemy phase that LootEnemy or Loot held back while the treasure dialog
				// was open.
				MoveDM();
				popup=0;
			}
			ButtonArtwork(x,y,w,h,0);
			break;
			
			case(23): //EquipItem
			// The Equip button appears only if the selected item has at least one of the listed
			// equippable flags.
			bool itemCheck=false;
			if(d.it[d.inventorySlot[focus+(paginator*9)]].helmet){itemCheck=true;}
			if(d.it[d.inventorySlot[focus+(paginator*9)]].shield){itemCheck=true;}
			if(d.it[d.inventorySlot[focus+(paginator*9)]].armor){itemCheck=true;}
			if(d.it[d.inventorySlot[focus+(paginator*9)]].cloak){itemCheck=true;}
			if(d.it[d.inventorySlot[focus+(paginator*9)]].necklance){itemCheck=true;}
			if(d.it[d.inventorySlot[focus+(paginator*9)]].ring){itemCheck=true;}
			if(d.it[d.inventorySlot[focus+(paginator*9)]].weapon){itemCheck=true;}
			if(d.it[d.inventorySlot[focus+(paginator*9)]].ranged){itemCheck=true;}
			if(itemCheck)
			{
				if(GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), "Equip",myStyle))
				{
					d.ItemEquip(d.inventorySlot[focus+(paginator*9)]);
					focus=-1;
				}
				ButtonArtwork(x,y,w,h,0);
			}
			break;
			
			case(24): //DropItem
			if(GUI.Button(new Rect(sW/16*x, sH/8*y, sW/16*w, sH/8*h), "Drop",myStyle))
			{
				// Drops whichever item lies under the selected cell on the current page.
				d.ItemDrop(d.inventorySlot[focus+(paginator*9)]);
				focus=-1;
			}
			ButtonArtwork(x,y,w,h,0);
			break;

		default:
			break;
		}
	}

	
	/// <summary>
	/// Immediate-mode GUI, rebuilt every frame: HUD and popups first, then the fade overlays last
	/// so they cover everything. It also raises the next-layer prompt from the player's cell and
	/// finishes the fade and rest sequences.
	/// </summary>
	void OnGUI()
	{
		GUI.skin=mySkin;
		
		sW=Screen.width;
		sH=Screen.height;



		GUIStyle UIText = new GUIStyle("label");
		

		if(screenMode==0 )
		{

			// The arrows stay during the next-layer prompt (popup 1), so the player can walk off
			// the exit.
			if(popup<2)
			{
				SpecButton(11,6.5f,1.5f,1.5f,2);
				SpecButton(14.5f,6.5f,1.5f,1.5f,1);
				SpecButton(12.75f,5.5f,1.5f,1.5f,3);
			}
			
			// The portrait, health, character button and action buttons show only with no popup
			// open.
			if(popup<1)
			{
				ButtonArtwork(13,2,3,3.2f,3);
				GUI.DrawTexture(new Rect(sW/16*13.2f, sH/8*2f, sW/16*2.55f, sH/8*3f), characterArtTexture);
				UIText.fontSize = (int)(sH*.06f);
				UIText.alignment = TextAnchor.LowerCenter;
				GUI.Label(new Rect(sW/16*13, sH/8*2, sW/16*3, sH/8*3), ""+d.characterHealth+"/"+d.characterHealthMax,UIText);
				
				SpecButton(13,1,3,1,6);
				// The melee button shows only when equip slot 4 holds a weapon.
				if(d.equipSlot[4]>0 && d.it[d.equipSlot[4]].weapon)
				SpecButton(0f,6.5f,1.5f,1.5f,4);
				SpecButton(2,6.5f,1.5f,1.5f,5);
				
				// characterClass 4 gets Listen in place of Wait; both only pass the turn.
				if(d.characterClass==4)
				{SpecButton(0f,2,2,1,19);}
				else
				{SpecButton(0f,2,2,1,18);}
				SpecButton(0f,3,2,1,17);
				
				if(d.characterClass==6)
				{SpecButton(0f,4,2,1,7);}
				if(d.characterClass==3||d.characterClass==5)
				{SpecButton(0f,4,2,1,20);}
			}
		}
		// The Map button shows in both view modes but only with no popup open.
		if((screenMode==0 || screenMode==1) && popup==0)
				SpecButton(0f,1,2,1,8);
		
		if(screenMode==1)
		{
			// Dungeon name with a 1-based layer number, e.g. levelID 0 reads Layer 1.
			SpecText(2,1,12,1,""+d.dungeonName[d.dungeonID]+"\nLayer "+(d.levelID+1),8);
		}
		
		// Checked every frame: standing on the exit cell sets popup 1 whatever was open, except
		// game over, and leaving the cell closes it.
		if((int)player.transform.position.x == endX && (int)player.transform.position.z == endZ && popup!=2)
		{
			popup=1;
		}
		else
		{
			if(popup==1)popup=0;
		}
		
		if(popup==1)
		{
			SpecBox(5.0f,1.0f,6.0f,4.0f);
			SpecBox(5.0f,1.0f,6.0f,4.0f);
			SpecText(5.0f,1.0f,6.0f,4.0f,"Enter next layer?",0);
			SpecButton(7,4.0f,2.0f,1.0f,9);
		}
		
		if(popup==2)
		{
			SpecBox(5.0f,1.0f,6.0f,4.0f);
			SpecBox(5.0f,1.0f,6.0f,4.0f);
			SpecText(5.0f,1.0f,6.0f,4.0f,"Game Over",0);
			SpecButton(7,4.0f,2.0f,1.0f,10);
		}
		
		// The character sheet and the exit confirmation share one background; popup 4 draws its
		// dialog over the sheet further below.
		if(popup==3 || popup==4)
		{
			SpecBox(0.0f,0.0f,16.0f,8.0f);
			SpecText(5.0f,1.0f,6.0f,4.0f,""+d.characterName+"\n"+d.cRaceTx+" "+d.cClassTx+" (Level "+d.characterLevel+")",8);
			SpecText(0.5f,2.5f,3.0f,10.0f,"Strength\nDexterity\nEndurance\nIntelligence\nWisdom\nCharisma\nAttack\nDamage\nDefense\nHealth/max\nXP",7);
			// When the equipped weapon has damage, the separate L damage range is also shown in
			// brackets.
			if(d.it[d.equipSlot[4]].damageMin>0)
			{
				SpecText(2.5f,2.5f,2,10,
				""+d.characterStrength+
				"\n"+d.characterDexterity+
				"\n"+d.characterEndurance+
				"\n"+d.characterIntelligence+
				"\n"+d.characterWisdom+
				"\n"+d.characterCharisma+
				"\n"+d.characterAttack+
				"\n"+d.characterDamageMin+"-"+d.characterDamageMax+"("+d.characterDamageMinL+"/"+d.characterDamageMaxL+")"+
				"\n"+d.characterDefense+
				"\n"+d.characterHealth+"/"+d.characterHealthMax+
				"\n"+d.characterXP+"/"+d.characterXPNextLevel,1);
			}
			else
			{
				SpecText(2.5f,2.5f,2,10,
				""+d.characterStrength+
				"\n"+d.characterDexterity+
				"\n"+d.characterEndurance+
				"\n"+d.characterIntelligence+
				"\n"+d.characterWisdom+
				"\n"+d.characterCharisma+
				"\n"+d.characterAttack+
				"\n"+d.characterDamageMin+"-"+d.characterDamageMax+
				"\n"+d.characterDefense+
				"\n"+d.characterHealth+"/"+d.characterHealthMax+
				"\n"+d.characterXP+"/"+d.characterXPNextLevel,1);
			}
			if(popup==3)
			{
				SpecButton(0.5f,1f,4,1,14);
				SpecButton(14f,1f,2,1,11);
				// Page buttons and the page number appear only while no cell is selected; a
				// selection swaps them for Equip and Drop.
				if(focus<0)
				{
					SpecButton(11.9f,6.85f,1.5f,.9f,12);
					SpecButton(14.25f,6.85f,1.5f,.9f,13);
				}
				else
				{
					SpecButton(11.9f,6.85f,1.5f,.9f,23);
					SpecButton(14.25f,6.85f,1.5f,.9f,24);
				}
			}
			if(focus<0)
			{
				UIText.fontSize = (int)(sH*.06f);
				UIText.alignment = TextAnchor.LowerCenter;
				GUI.Label(new Rect(sW/16*12.3f, sH/8*6.5f, sW/16*3, sH/8*1), ""+(paginator+1),UIText);
			}
			SpecBox(5.25f,2.5f,5.5f,5f);
			SpecDraw(5.35f,2.6f,5.5f,4.9f,artworkTexture[0]);
			SpecBox(7.25f,2.65f,1.4f,1.3f);
			SpecBox(7.25f,4.15f,1.4f,1.3f);
			SpecBox(5.5f,3,1.4f,1.3f);
			SpecBox(9f,3,1.4f,1.3f);
			SpecBox(5.5f,4.5f,1.4f,1.3f);
			SpecBox(9f,4.5f,1.4f,1.3f);
			SpecBox(5.5f,6,1.4f,1.3f);
			SpecBox(9f,6,1.4f,1.3f);
			if(d.equipSlot[0]>0){ItemDraw(7.25f,2.65f,1.4f,1.3f,d.itemArtTexture[d.equipSlot[0]]);}
			if(d.equipSlot[1]>0){ItemDraw(7.25f,4.15f,1.4f,1.3f,d.itemArtTexture[d.equipSlot[1]]);}
			if(d.equipSlot[2]>0){ItemDraw(5.5f,3,1.4f,1.3f,d.itemArtTexture[d.equipSlot[2]]);}
			if(d.equipSlot[3]>0){ItemDraw(9,3,1.4f,1.3f,d.itemArtTexture[d.equipSlot[3]]);}
			if(d.equipSlot[4]>0){ItemDraw(5.5f,4.5f,1.4f,1.3f,d.itemArtTexture[d.equipSlot[4]]);}
			if(d.equipSlot[5]>0){ItemDraw(9,4.5f,1.4f,1.3f,d.itemArtTexture[d.equipSlot[5]]);}
			if(d.equipSlot[6]>0){ItemDraw(5.5f,6,1.4f,1.3f,d.itemArtTexture[d.equipSlot[6]]);}
			if(d.equipSlot[7]>0){ItemDraw(9,6,1.4f,1.3f,d.itemArtTexture[d.equipSlot[7]]);}
			
			// Alpha 0 hides the following buttons while they still take clicks over the item icons
			// just drawn.
			GUI.color = new Color(1,1,1,0.0f);
			EquipmentButton(7.25f,2.65f,1.4f,1.3f,0);
			EquipmentButton(7.25f,4.15f,1.4f,1.3f,1);
			EquipmentButton(5.5f,3,1.4f,1.3f,2);
			EquipmentButton(9f,3,1.4f,1.3f,3);
			EquipmentButton(5.5f,4.5f,1.4f,1.3f,4);
			EquipmentButton(9f,4.5f,1.4f,1.3f,5);
			EquipmentButton(5.5f,6,1.4f,1.3f,6);
			EquipmentButton(9f,6,1.4f,1.3f,7);
			GUI.color = new Color(1,1,1,1);
			
			
			
			SpecBox(11.5f,2.5f,1.4f,1.3f);
			SpecBox(13f,2.5f,1.4f,1.3f);
			SpecBox(14.5f,2.5f,1.4f,1.3f);
			SpecBox(11.5f,3.9f,1.4f,1.3f);
			SpecBox(13f,3.9f,1.4f,1.3f);
			SpecBox(14.5f,3.9f,1.4f,1.3f);
			SpecBox(11.5f,5.3f,1.4f,1.3f);
			SpecBox(13f,5.3f,1.4f,1.3f);
			SpecBox(14.5f,5.3f,1.4f,1.3f);
			// Cells map to slots on the current page, so page 1 shows slots 9 to 17.
			if(d.inventorySlot[0+(paginator*9)]>0){ItemDraw(11.5f,2.5f,1.4f,1.3f,d.itemArtTexture[d.inventorySlot[0+(paginator*9)]]);}
			if(d.inventorySlot[1+(paginator*9)]>0){ItemDraw(13f,2.5f,1.4f,1.3f,d.itemArtTexture[d.inventorySlot[1+(paginator*9)]]);}
			if(d.inventorySlot[2+(paginator*9)]>0){ItemDraw(14.5f,2.5f,1.4f,1.3f,d.itemArtTexture[d.inventorySlot[2+(paginator*9)]]);}
			if(d.inventorySlot[3+(paginator*9)]>0){ItemDraw(11.5f,3.9f,1.4f,1.3f,d.itemArtTexture[d.inventorySlot[3+(paginator*9)]]);}
			if(d.inventorySlot[4+(paginator*9)]>0){ItemDraw(13f,3.9f,1.4f,1.3f,d.itemArtTexture[d.inventorySlot[4+(paginator*9)]]);}
			if(d.inventorySlot[5+(paginator*9)]>0){ItemDraw(14.5f,3.9f,1.4f,1.3f,d.itemArtTexture[d.inventorySlot[5+(paginator*9)]]);}
			if(d.inventorySlot[6+(paginator*9)]>0){ItemDraw(11.5f,5.3f,1.4f,1.3f,d.itemArtTexture[d.inventorySlot[6+(paginator*9)]]);}
			if(d.inventorySlot[7+(paginator*9)]>0){ItemDraw(13f,5.3f,1.4f,1.3f,d.itemArtTexture[d.inventorySlot[7+(paginator*9)]]);}
			if(d.inventorySlot[8+(paginator*9)]>0){ItemDraw(14.5f,5.3f,1.4f,1.3f,d.itemArtTexture[d.inventorySlot[8+(paginator*9)]]);}
			// The selection highlight is drawn over the icon in the focused cell.
			if(focus==0){ItemDraw(11.5f,2.5f,1.4f,1.3f,artworkTexture[1]);}
			if(focus==1){ItemDraw(13f,2.5f,1.4f,1.3f,artworkTexture[1]);}
			if(focus==2){ItemDraw(14.5f,2.5f,1.4f,1.3f,artworkTexture[1]);}
			if(focus==3){ItemDraw(11.5f,3.9f,1.4f,1.3f,artworkTexture[1]);}
			if(focus==4){ItemDraw(13f,3.9f,1.4f,1.3f,artworkTexture[1]);}
			if(focus==5){ItemDraw(14.5f,3.9f,1.4f,1.3f,artworkTexture[1]);}
			if(focus==6){ItemDraw(11.5f,5.3f,1.4f,1.3f,artworkTexture[1]);}
			if(focus==7){ItemDraw(13f,5.3f,1.4f,1.3f,artworkTexture[1]);}
			if(focus==8){ItemDraw(14.5f,5.3f,1.4f,1.3f,artworkTexture[1]);}
			GUI.color = new Color(1,1,1,0.0f);
			InventoryButton(11.5f,2.5f,1.4f,1.3f,0);
			InventoryButton(13f,2.5f,1.4f,1.3f,1);
			InventoryButton(14.5f,2.5f,1.4f,1.3f,2);
			InventoryButton(11.5f,3.9f,1.4f,1.3f,3);
			InventoryButton(13f,3.9f,1.4f,1.3f,4);
			InventoryButton(14.5f,3.9f,1.4f,1.3f,5);
			InventoryButton(11.5f,5.3f,1.4f,1.3f,6);
			InventoryButton(13f,5.3f,1.4f,1.3f,7);
			InventoryButton(14.5f,5.3f,1.4f,1.3f,8);
			GUI.color = new Color(1,1,1,1);
		}
		if(popup==4)
		{
			SpecBox(4,1,8,4.5f);
			SpecBox(4,1,8,4.5f);
			SpecText(5.0f,1.5f,6.0f,4.0f,"Really exit to menu?\n(Dungeon layer\nprogress lost!)",8);
			SpecButton(5,4.0f,2.0f,1.0f,15);
			SpecButton(9,4.0f,2.0f,1.0f,16);
		}
		
		
		if(popup==5)
		{
			SpecBox(3,1,10,4);
			SpecBox(3,1,10,4);
			if(d.dungeonUnlocked)
			{
				SpecText(3,2,10,4,""+d.dungeonName[d.dungeonID]+"\nEntering layer "+(d.levelID+1)+"\n"+d.dungeonName[d.dungeonMax]+" unlocked!",8);
			}
			else
			{
				SpecText(5,2,6,4,""+d.dungeonName[d.dungeonID]+"\nEntering layer "+(d.levelID+1)+"\nGood Luck!",8);
			}
			SpecButton(7,4.0f,2.0f,1.0f,21);
		}
		if(popup==6)
		{
			SpecBox(5.0f,1.0f,6.0f,4.0f);
			SpecBox(5.0f,1.0f,6.0f,4.0f);
			SpecText(5.0f,1.1f,6.0f,4.0f,treasureString+"\nfound!",8);
			GUI.DrawTexture(new Rect(sW/16*7.25f, sH/8*2.25f, sW/16*1.5f, sH/8*1.5f), d.itemArtTexture[treasureFoundInt]);
			SpecButton(7,4.0f,2.0f,1.0f,22);
		}
		
		// Fades from black to clear over one second, then sets fade to 1, which lets FixedUpdate
		// reopen input.
		if(fade==0)
		{
			GUI.color = new Color(0,0,0,1-((Time.time-fadeTime)*1));
			GUI.DrawTexture(new Rect(0, 0, sW, sH), black);
			if((Time.time-fadeTime)>1)
			{
				fade=1;
			}
		}	
		
		// Fades to black over one second, then loads a scene chosen by the popup still open.
		if(fade==2)
		{
			GUI.color = new Color(0,0,0,(Time.time-fadeTime)*1);
			GUI.DrawTexture(new Rect(0, 0, sW, sH), black);
			if((Time.time-fadeTime)>1)
			{
				if(popup==1)
				Application.LoadLevel("ingame");
				if(popup==2)
				Application.LoadLevel("menu");
				if(popup==4)
				Application.LoadLevel("menu");
			}
		}
		
		// Rest sequence: after a one-second fade-out a monster may spawn in the cell ahead,
		// otherwise the player is healed.
		if(fade==4)
		{
			GUI.color = new Color(0,0,0,(Time.time-fadeTime)*1);
			GUI.DrawTexture(new Rect(0, 0, sW, sH), black);
			if((Time.time-fadeTime)>1)
			{
				// k ends as the index of the tile directly ahead if monsters may stand there,
				// otherwise -1.
				int k=-1;
				if(facingN)
				{
					if(UnblockedForMonsters((int) player.transform.position.x, (int) player.transform.position.z+1))
					{
						for (int i=0; i<map.Count; i++)
						{
							if((int)player.transform.position.x==map[i].x)
							{
								if((int)player.transform.position.z+1==map[i].z)
								{
									k=i;
								}
							}
						}
					}
				}
				if(facingE)
				{
					if(UnblockedForMonsters((int) player.transform.position.x+1, (int) player.transform.position.z))
					{
						for (int i=0; i<map.Count; i++)
						{
							if((int)player.transform.position.x+1==map[i].x)
							{
								if((int)player.transform.position.z==map[i].z)
								{
									k=i;
								}
							}
						}
					}
				}
				if(facingS)
				{
					if(UnblockedForMonsters((int) player.transform.position.x, (int) player.transform.position.z-1))
					{
						for (int i=0; i<map.Count; i++)
						{
							if((int)player.transform.position.x==map[i].x)
							{
								if((int)player.transform.position.z-1==map[i].z)
								{
									k=i;
								}
							}
						}
					}
				}
				if(facingW)
				{
					if(UnblockedForMonsters((int) player.transform.position.x-1, (int) player.transform.position.z))
					{
						for (int i=0; i<map.Count; i++)
						{
							if((int)player.transform.position.x-1==map[i].x)
							{
								if((int)player.transform.position.z==map[i].z)
								{
									k=i;
								}
							}
						}
					}
				}

				// Random.Range(0,100)>50 passes for 51 to 99, so an ambush comes 49 times in 100
				// when the cell ahead is free.
				if(Random.Range(0,100)>(50) && k>-1)
				{
					GenerateEncounter(0, k);
					// The spawned monster's collider is switched on, and CheckAttack makes it
					// attack at once; fade 1 removes the black overlay instantly.
					encounter[encounter.Count-1].g.collider.enabled=true;
					CheckAttack();
					fade=1;
				}
				else
				{
					// A peaceful rest restores full health, saves it and starts the fade-in.
					fadeTime = Time.time;
					fade=5;
					d.characterHealth=d.characterHealthMax;
					EncryptedPlayerPrefs.SetInt("characterHealth", d.characterHealth);
				}
			}	
		}
		
		// Fades back in over one second and then reopens input, which the rest button had closed.
		if(fade==5)
		{
			GUI.color = new Color(0,0,0,1-((Time.time-fadeTime)*1));
			GUI.DrawTexture(new Rect(0, 0, sW, sH), black);
			if((Time.time-fadeTime)>1)
			{
				fade=1;
				waitForInput=true;
			}		
		}			
	}
}
