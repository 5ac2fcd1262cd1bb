/*
 * Turns this object toward the main camera every frame, or to a fixed rotation when there is no
 * camera; a tap sets the shared buffer while no popup is open, and opens a chest next to the
 * player.
 */
using UnityEngine;

public class look : MonoBehaviour
{

	private gamelogic gl;

	void Start()
	{
		gl = GameObject.Find("gamelogic").GetComponent<gamelogic>();
	}

	void LateUpdate()
	{
		// Make the object face the main camera
		if (Camera.main)
		{
			gameObject.transform.LookAt(Camera.main.transform);
		}
		else
		{
			gameObject.transform.eulerAngles = new Vector3(-90f, 180f, 0f);
		}
	}

	void OnMouseDown()
	{
		if (gl.popup < 1)
		{
			gl.buffer = 5;
		}	
		if (Vector3.Distance(gameObject.transform.position, gl.player.transform.position) < 1.2f)
		{
			int id = gl.encounter.FindIndex(e => e.type == 0 && e.g == gameObject);
			if (id > -1)
			{
				gl.Loot(id);
			}
		}
	}
}
