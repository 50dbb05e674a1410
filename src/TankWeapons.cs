using UnityEngine;

/// <summary>
/// Weapons of the player's tank: the weapons, armour and attack-speed levels it fights with, taken
/// from the shop levels of the current tank.
/// </summary>
public class TankWeapons : MonoBehaviour {

	public int weaponsLevel;
	public int armorLevel;
	public int attackSpeedLevel;

	void Awake(){
		PlayerManager.playerTransform=transform;
		PlayerManager.WeaponsScript=this;
	}

	public void WeaponsChange(){
		weaponsLevel=PlayerManager.playerAttribute[PlayerManager.currentTank].weaponsLevel;
	}

	public void ArmorsChange(){
		armorLevel=PlayerManager.playerAttribute[PlayerManager.currentTank].ArmorLevel;
	}

	public void AttackSpeedChange(){
		attackSpeedLevel=PlayerManager.playerAttribute[PlayerManager.currentTank].attackSpeedLevel;
	}
}
