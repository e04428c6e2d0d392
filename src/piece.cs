/*
 * Recolours its disc every frame from the board value at px, py, so flips written to game.f appear
 * without notifying the disc.
 */
using UnityEngine;
using System;

[Serializable]
public class piece : MonoBehaviour {
	
	public int px, py;
	public Material p1Material, p2Material;
	
	public virtual void Update () {
		
		int currentPlayer = game.f[px,py];
		if(currentPlayer == (int)Player.P1)
			this.renderer.material = p1Material;
		else if(currentPlayer == (int)Player.P2)
			this.renderer.material = p2Material;
	}
}
