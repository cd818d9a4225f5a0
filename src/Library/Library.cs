/*
 * Plain value-type records passed between the spawners and the monster and missile components:
 * monster parameters in Signature, missile parameters in MissleSignature, and animation texture
 * sets in OneMobImage.
 */
using UnityEngine;

namespace Library{
	public struct OneMobImage{
		public Texture[] move;
		public Texture[] atack;
		public Texture[] die;
		/// <summary>
		/// Allocates each animation array at the given length; the entries start null until they
		/// are filled.
		/// </summary>
		public OneMobImage(int m, int a, int d){
			move = new Texture[m];
			atack = new Texture[a];
			die = new Texture[d];
		}
	}
	public struct Signature{
		public string name;
		public float speed;
		public int moveType;
		public float maxHealth;
		public int depth;
	}
	public struct MissleSignature{
		public string name;
		public float speed;
		public Vector3 finishCoords;
		public int type;
		public float damage;
		public MissleSignature(string inName, float inSpeed, Vector3 inCoords,int inType, float inDamage){
			name = inName;
		    speed = inSpeed;
		    finishCoords = inCoords;
		    type = inType;
			damage = inDamage;
		}
	}
}
