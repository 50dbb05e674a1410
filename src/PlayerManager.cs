using UnityEngine;

/// <summary>
/// The player's gold, chosen tank and the shop levels of each of the four tanks. The live player
/// tank registers itself here when it wakes; in the menus there is none.
/// </summary>
public class PlayerManager {

	public static int playerGoldNum=0;
	public static int currentTank=0;
	public static PlayerAttribute[] playerAttribute=new PlayerAttribute[]{new PlayerAttribute(),new PlayerAttribute(),new PlayerAttribute(),new PlayerAttribute()};
	public static Transform playerTransform;
	public static TankWeapons WeaponsScript;

	public static void AddGold(int num){
		playerGoldNum+=num;
	}

	public static void LessenGold(int num){
		playerGoldNum-=num;
	}
}

/// <summary>
/// Shop levels of one tank, each 0 to 10.
/// </summary>
public class PlayerAttribute {
	public int ArmorLevel;
	public int weaponsLevel;
	public int moveSpeedLevel;
	public int attackSpeedLevel;
	public int turretSpeedLevel;
	public int propsAdsorptionLevel;
}
