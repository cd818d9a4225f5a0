/*
 * On spawn, picks the ball sprite from the missile's name; R, G and B each map to a sprite, and
 * any other name keeps the current one.
 */
using UnityEngine;
using System.Collections.Generic;
using AMMEvents;

public class MissleAnimate : MissleEventPattern {
	public UISprite spr;
	protected override void OnSpawn(Library.MissleSignature inSign){
		base.OnSpawn(inSign);
		switch(inSign.name){
		case "R":
			spr.spriteName = "yadro_red";
		break;
		case "G":
			spr.spriteName = "yadro_green";
		break;
		case "B":
			spr.spriteName = "yadro_blue";
		break;
		}
	}

	void Update () {
	
	}
}
