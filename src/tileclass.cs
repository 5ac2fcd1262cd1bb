/*
 * Declares two plain data holders with only public fields and no logic: one holds integer x, z and
 * t values, the other an encounter's position, stats, movement flags and Vector3 positions.
 */
using UnityEngine;

public class tileclass 
{
	public int x;
	public int z;
	public int t;
	public tileclass ()
	{
	}
}

public class encounterclass{
	public GameObject g;
	public int type;
	public int x;
	public int z;
	public int hp;
	public int treasure;
	public bool move;
	public bool moveN;
	public bool moveE;
	public bool moveS;
	public bool moveW;
	public bool attack;
	public Vector3 originalPos;
	public Vector3 target;
}
