/*
 * Tracks a monster's health: a missile of the matching color subtracts its damage, a wrong color
 * counts a miss, a rainbow removes all health, and reaching zero raises Die; the bar shows only
 * while the monster is damaged.
 */
using UnityEngine;
using AMMEvents;

public class MonsterDamage : MonsterEventablePattern {
	public float health; //здоровье персонажа
	public float maxHealth; // максимальное здоровье для заполнения шкалы
	public UIProgressBar hBar;
	public string key;
	public override void OnTest(){
	}
	public override void OnMutate(Library.Signature sign){
		health = sign.maxHealth;
		maxHealth = health;
		hBar.value = 1;
		key = sign.name;
		hBar.backgroundWidget.enabled = false;
		hBar.foregroundWidget.enabled = false;
	}
	/// <summary>
	/// Ignored once health is at or below zero, so later hits cannot raise Die twice; e.g. a max of
	/// 1 and damage of 0.4 leave 0.6 on the bar.
	/// </summary>
	public void GetDamage(float inDam){
		if(health > 0){
			hBar.backgroundWidget.enabled = true;
			hBar.foregroundWidget.enabled = true;
			health -= inDam;
			hBar.value = health/maxHealth;
			if(health <= 0)
			{
				hBar.backgroundWidget.enabled = false;
				hBar.foregroundWidget.enabled = false;
				agregator.Die();
			}
		}
	}
	public override void OnDie () {
		GetComponent<BoxCollider2D>().enabled = false;
	}
	void OnTriggerEnter2D(Collider2D coll){
		if(coll.tag == "Missle"){
			if(coll.GetComponent<MissleKey>().keyString == key){
				GetDamage(coll.GetComponent<MissleCollider>().damage);
			}
			else{
				ComboController.Miss();
			}
		}
		if(coll.tag == "Rainbow"){
			// Dealing the current health always brings it to zero.
			GetDamage(health);
		}
	}
	

	void Awake(){
		Start();
	}
	void OnDestroy(){
	}
	// Update is called once per frame
	void Update () {
		if(health == maxHealth){
			hBar.backgroundWidget.enabled = false;
			hBar.foregroundWidget.enabled = false;
		}
	}
}
