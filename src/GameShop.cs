/*
 * Runs the upgrade shop for the selected tank, reading and writing that tank's six upgrade levels
 * in PlayerManager.playerAttribute. Start caches the shop's position tweens and draws the icons,
 * the lit level lights and the next prices. AttributeChange buys one level per button press, and
 * ShopReset refunds every level and sets it back to zero. Each level runs from 0 to 10, and the
 * current level picks both a price and the light to turn on. Update copies the player's gold into
 * shopLabel every frame, so purchases and refunds appear without an explicit redraw.
 */
using UnityEngine;
using System.Collections.Generic;


public class GameShop : MonoBehaviour {

	public GameObject shop;
	private TweenPosition[] shopTP;
	/// <summary>
	/// Icon sets indexed by level/3, so levels 0 to 10 map to entries 0 to 3: for example, level 7
	/// gives 7/3 = 2, the third sprite. The plain, 1, 2 and 3 sets belong to tanks 0, 1, 2 and 3.
	/// </summary>
	private string[] armorSprite=new string[]{"UI_Shop_Armor01","UI_Shop_Armor02","UI_Shop_Armor03","UI_Shop_Armor04"};
	private string[] aweaponsSprite=new string[]{"UI_Shop_FirePower01","UI_Shop_FirePower02","UI_Shop_FirePower03","UI_Shop_FirePower04"};
	private string[] armorSprite1=new string[]{"UI_Shop_Armor01_02","UI_Shop_Armor02_02","UI_Shop_Armor03_02","UI_Shop_Armor04_02"};
	private string[] aweaponsSprite1=new string[]{"UI_Shop_FirePower01_02","UI_Shop_FirePower02_02","UI_Shop_FirePower03_02","UI_Shop_FirePower04_02"};
	
	private string[] armorSprite2=new string[]{"UI_Armor03_01","UI_Armor03_02","UI_Armor03_03","UI_Armor03_03"};
	private string[] aweaponsSprite2=new string[]{"UI_Weapon03_01","UI_Weapon03_02","UI_Weapon03_03","UI_Weapon03_03"};
	
	private string[] armorSprite3=new string[]{"UI_Armor04_01","UI_Armor04_02","UI_Armor04_03","UI_Armor04_03"};
	private string[] aweaponsSprite3=new string[]{"UI_Weapon04_01","UI_Weapon04_02","UI_Weapon04_03","UI_Weapon04_03"};
	
	private static Dictionary<string, int> av;
	//0-10
	private int[] armorSpendMoney=new int[]{10,30,50,100,150,200,250,300,350,400,0};
	private int[] weaponsSpendMoney=new int[]{10,30,50,100,150,200,250,300,350,400,0};
	private int[] moveSpeedSpendMoney=new int[]{10,30,50,100,150,200,250,300,350,400,0};
	private int[] attackSpeedMoney=new int[]{10,30,50,100,150,200,250,300,350,400,0};
	private int[] turretSpeedMoney=new int[]{10,30,50,100,150,200,250,300,350,400,0};
	private int[] propsAdsorptionMoney=new int[]{10,30,50,100,150,200,250,300,350,400,0};
	
	/// <summary>
	/// Index 0 shows armor, 1 weapons and 2 movement speed.
	/// </summary>
	public UISprite[] attSprite;
	public UILabel shopLabel;
	public UILabel[] skillLabel;
	
	/// <summary>
	/// Each light array needs at least ten entries, one for each purchasable level.
	/// </summary>
	public UISprite[] armorLight;
	public UISprite[] weaponsLight;
	public UISprite[] moveSpeedLight;
	public UISprite[] attackSpeedLight;
	public UISprite[] turretSpeedLight;
	public UISprite[] propsAdsorptionLight;

	// Use this for initialization
	void Start () {		
		// Exit reads entries 0 and 1, so the shop object needs at least two TweenPosition
		// components.
		shopTP=shop.GetComponents<TweenPosition>();
		ChangeSprite();
		ChangeLight();
		ChangeSkillLabel();
		
		shopLabel.text=PlayerManager.playerGoldNum.ToString();
	}
	
	// Update is called once per frame
	void Update () {
		shopLabel.text=PlayerManager.playerGoldNum.ToString();
	}
	void ChangeSprite(){
		// A currentTank outside 0 to 3 leaves all three icons as they were.
		if(PlayerManager.currentTank==0){
			attSprite[1].spriteName=aweaponsSprite[PlayerManager.playerAttribute[PlayerManager.currentTank].weaponsLevel/3] ;
			attSprite[0].spriteName=armorSprite[PlayerManager.playerAttribute[PlayerManager.currentTank].ArmorLevel/3] ;
			attSprite[2].spriteName="UI_Shop_MovementSpeed";	
		}else if(PlayerManager.currentTank==1){
			attSprite[1].spriteName=aweaponsSprite1[PlayerManager.playerAttribute[PlayerManager.currentTank].weaponsLevel/3] ;
			attSprite[0].spriteName=armorSprite1[PlayerManager.playerAttribute[PlayerManager.currentTank].ArmorLevel/3] ;
			attSprite[2].spriteName="UI_Shop_MovementSpeed_02";	
		}else if(PlayerManager.currentTank==2){
			attSprite[1].spriteName=aweaponsSprite2[PlayerManager.playerAttribute[PlayerManager.currentTank].weaponsLevel/3] ;
			attSprite[0].spriteName=armorSprite2[PlayerManager.playerAttribute[PlayerManager.currentTank].ArmorLevel/3] ;
			attSprite[2].spriteName="UI_Speed03_03";	
		}else if(PlayerManager.currentTank==3){
			attSprite[1].spriteName=aweaponsSprite3[PlayerManager.playerAttribute[PlayerManager.currentTank].weaponsLevel/3] ;
			attSprite[0].spriteName=armorSprite3[PlayerManager.playerAttribute[PlayerManager.currentTank].ArmorLevel/3] ;
			attSprite[2].spriteName="UI_Speed04_03";				
		}
		
	}
	/// <summary>
	/// The closing tween starts only when neither tween is running, so it never cuts into an open
	/// or close already under way.
	/// </summary>
	void Exit(){
		if (shopTP[0].enabled==false&&shopTP[1].enabled==false){
			shopTP[1].enabled=true;
		}		
		// The weapons script is refreshed only while a player exists, so stats bought in the shop
		// are applied to the live tank.
		if(PlayerManager.playerTransform!=null){
			PlayerManager.WeaponsScript.WeaponsChange();
			PlayerManager.WeaponsScript.ArmorsChange();
			PlayerManager.WeaponsScript.AttackSpeedChange();
		}
	}
	void ChangeSkillLabel(){
		// At level 10 the label shows the 0 stored in the last price entry, for example "0" once
		// armor is maxed.
		if(PlayerManager.playerAttribute[PlayerManager.currentTank].ArmorLevel<=10){
			skillLabel[0].text=armorSpendMoney[PlayerManager.playerAttribute[PlayerManager.currentTank].ArmorLevel].ToString();
		}
		if(PlayerManager.playerAttribute[PlayerManager.currentTank].weaponsLevel<=10){
			skillLabel[1].text=weaponsSpendMoney[PlayerManager.playerAttribute[PlayerManager.currentTank].weaponsLevel].ToString();
		}
		if(PlayerManager.playerAttribute[PlayerManager.currentTank].moveSpeedLevel<=10){
			skillLabel[2].text=moveSpeedSpendMoney[PlayerManager.playerAttribute[PlayerManager.currentTank].moveSpeedLevel].ToString();
		}
		if(PlayerManager.playerAttribute[PlayerManager.currentTank].attackSpeedLevel<=10){
			skillLabel[3].text=attackSpeedMoney[PlayerManager.playerAttribute[PlayerManager.currentTank].attackSpeedLevel].ToString();
		}
		if(PlayerManager.playerAttribute[PlayerManager.currentTank].turretSpeedLevel<=10){
			skillLabel[4].text=turretSpeedMoney[PlayerManager.playerAttribute[PlayerManager.currentTank].turretSpeedLevel].ToString();
		}
		if(PlayerManager.playerAttribute[PlayerManager.currentTank].propsAdsorptionLevel<=10){
			skillLabel[5].text=propsAdsorptionMoney[PlayerManager.playerAttribute[PlayerManager.currentTank].propsAdsorptionLevel].ToString();
		}
	}
	/// <summary>
	/// Lights are only switched on here, from index 0 up to level minus one. Any lights beyond the
	/// current level are left as they are.
	/// </summary>
	void ChangeLight(){
		for(int i=0;i<PlayerManager.playerAttribute[PlayerManager.currentTank].ArmorLevel;i++){
			armorLight[i].enabled=true;
		}
		for(int i=0;i<PlayerManager.playerAttribute[PlayerManager.currentTank].weaponsLevel;i++){
			weaponsLight[i].enabled=true;
		}
		for(int i=0;i<PlayerManager.playerAttribute[PlayerManager.currentTank].moveSpeedLevel;i++){
			moveSpeedLight[i].enabled=true;
		}
		for(int i=0;i<PlayerManager.playerAttribute[PlayerManager.currentTank].attackSpeedLevel;i++){
			attackSpeedLight[i].enabled=true;
		}
		for(int i=0;i<PlayerManager.playerAttribute[PlayerManager.currentTank].turretSpeedLevel;i++){
			turretSpeedLight[i].enabled=true;
		}
		for(int i=0;i<PlayerManager.playerAttribute[PlayerManager.currentTank].propsAdsorptionLevel;i++){
			propsAdsorptionLight[i].enabled=true;
		}
	}
	/// <summary>
	/// For every bought step i, the refund is price[i] times 0.8, truncated to an integer. For
	/// example, armor level 3 returns 8 + 24 + 40 = 72 gold.
	/// </summary>
	public void ShopReset(){
		// The loops read the current levels as their bounds, so they must run before the levels
		// are zeroed below.
		for(int i=0;i<PlayerManager.playerAttribute[PlayerManager.currentTank].ArmorLevel;i++){
			armorLight[i].enabled=false;			
			PlayerManager.AddGold((int)(armorSpendMoney[i]*0.8f));
		}
		for(int i=0;i<PlayerManager.playerAttribute[PlayerManager.currentTank].weaponsLevel;i++){
			weaponsLight[i].enabled=false;			
			PlayerManager.AddGold((int)(weaponsSpendMoney[i]*0.8f));
		}
		for(int i=0;i<PlayerManager.playerAttribute[PlayerManager.currentTank].moveSpeedLevel;i++){
			moveSpeedLight[i].enabled=false;			
			PlayerManager.AddGold((int)(moveSpeedSpendMoney[i]*0.8f));
		}
		for(int i=0;i<PlayerManager.playerAttribute[PlayerManager.currentTank].attackSpeedLevel;i++){
			attackSpeedLight[i].enabled=false;	
			PlayerManager.AddGold((int)(attackSpeedMoney[i]*0.8f));
		}
		for(int i=0;i<PlayerManager.playerAttribute[PlayerManager.currentTank].turretSpeedLevel;i++){
			turretSpeedLight[i].enabled=false;		
			PlayerManager.AddGold((int)(turretSpeedMoney[i]*0.8f));
		}
		for(int i=0;i<PlayerManager.playerAttribute[PlayerManager.currentTank].propsAdsorptionLevel;i++){
			propsAdsorptionLight[i].enabled=false;			
			PlayerManager.AddGold((int)(propsAdsorptionMoney[i]*0.8f));
		}	
		PlayerManager.playerAttribute[PlayerManager.currentTank].ArmorLevel=0;
		PlayerManager.playerAttribute[PlayerManager.currentTank].weaponsLevel=0;
		PlayerManager.playerAttribute[PlayerManager.currentTank].moveSpeedLevel=0;
		PlayerManager.playerAttribute[PlayerManager.currentTank].attackSpeedLevel=0;
		PlayerManager.playerAttribute[PlayerManager.currentTank].turretSpeedLevel=0;
		PlayerManager.playerAttribute[PlayerManager.currentTank].propsAdsorptionLevel=0;
		// The levels are now zero, so this resets the icons to their level-0 sprites and the
		// labels to the first prices. The lights were already turned off in the loops above.
		ChangeSprite();
		ChangeSkillLabel();
	}
	/// <summary>
	/// Button1 to Button6 map to armor, weapons, move speed, attack speed, turret speed and props
	/// adsorption, in the same order as skillLabel.
	/// </summary>
	void AttributeChange(GameObject obj){			
		switch(obj.name){
			case "Button1":							
									
				// A maxed stat returns at once and skips the label refresh at the end.
				if(PlayerManager.playerAttribute[PlayerManager.currentTank].ArmorLevel>=10){
					return;
				}			
				// The price is read at the current level before the increment. When gold is short,
				// nothing changes except the label refresh.
				if(PlayerManager.playerGoldNum>=armorSpendMoney[PlayerManager.playerAttribute[PlayerManager.currentTank].ArmorLevel]){					
					PlayerManager.LessenGold(armorSpendMoney[PlayerManager.playerAttribute[PlayerManager.currentTank].ArmorLevel]);				
					// Light index L is lit for the purchase from level L to L+1, which matches
					// ChangeLight lighting indices 0 to level minus one.
					armorLight[PlayerManager.playerAttribute[PlayerManager.currentTank].ArmorLevel].enabled=true;					
					PlayerManager.playerAttribute[PlayerManager.currentTank].ArmorLevel++;
				}
				
				// Only armor and weapons have level-dependent icons, so only those two cases
				// redraw sprites.
				ChangeSprite();				
				break;
			case "Button2":
				if(PlayerManager.playerAttribute[PlayerManager.currentTank].weaponsLevel>=10){
					return;
				}
				if(PlayerManager.playerGoldNum>=weaponsSpendMoney[PlayerManager.playerAttribute[PlayerManager.currentTank].weaponsLevel]){					
					PlayerManager.LessenGold(weaponsSpendMoney[PlayerManager.playerAttribute[PlayerManager.currentTank].weaponsLevel]);				
					weaponsLight	[PlayerManager.playerAttribute[PlayerManager.currentTank].weaponsLevel].enabled=true;					
					PlayerManager.playerAttribute[PlayerManager.currentTank].weaponsLevel++;
				}	
				ChangeSprite();
				break;
			case "Button3":
				if(PlayerManager.playerAttribute[PlayerManager.currentTank].moveSpeedLevel>=10){
					return;
				}
				if(PlayerManager.playerGoldNum>=moveSpeedSpendMoney[PlayerManager.playerAttribute[PlayerManager.currentTank].moveSpeedLevel]){					
					PlayerManager.LessenGold(moveSpeedSpendMoney[PlayerManager.playerAttribute[PlayerManager.currentTank].moveSpeedLevel]);				
					moveSpeedLight[PlayerManager.playerAttribute[PlayerManager.currentTank].moveSpeedLevel].enabled=true;					
					PlayerManager.playerAttribute[PlayerManager.currentTank].moveSpeedLevel++;
				}			
				break;
			case "Button4":
				if(PlayerManager.playerAttribute[PlayerManager.currentTank].attackSpeedLevel>=10){
					return;
				}
				if(PlayerManager.playerGoldNum>=attackSpeedMoney[PlayerManager.playerAttribute[PlayerManager.currentTank].attackSpeedLevel]){					
					PlayerManager.LessenGold(attackSpeedMoney[PlayerManager.playerAttribute[PlayerManager.currentTank].attackSpeedLevel]);				
					attackSpeedLight[PlayerManager.playerAttribute[PlayerManager.currentTank].attackSpeedLevel].enabled=true;					
					PlayerManager.playerAttribute[PlayerManager.currentTank].attackSpeedLevel++;
				}								
				break;
			case "Button5":
				if(PlayerManager.playerAttribute[PlayerManager.currentTank].turretSpeedLevel>=10){
					return;
				}
				if(PlayerManager.playerGoldNum>=turretSpeedMoney[PlayerManager.playerAttribute[PlayerManager.currentTank].turretSpeedLevel]){					
					PlayerManager.LessenGold(turretSpeedMoney[PlayerManager.playerAttribute[PlayerManager.currentTank].turretSpeedLevel]);				
					turretSpeedLight[PlayerManager.playerAttribute[PlayerManager.currentTank].turretSpeedLevel].enabled=true;					
					PlayerManager.playerAttribute[PlayerManager.currentTank].turretSpeedLevel++;
				}				
				break;
			case "Button6":
				if(PlayerManager.playerAttribute[PlayerManager.currentTank].propsAdsorptionLevel>=10){
					return;
				}
				if(PlayerManager.playerGoldNum>=propsAdsorptionMoney[PlayerManager.playerAttribute[PlayerManager.currentTank].propsAdsorptionLevel]){					
					PlayerManager.LessenGold(propsAdsorptionMoney[PlayerManager.playerAttribute[PlayerManager.currentTank].propsAdsorptionLevel]);				
					propsAdsorptionLight[PlayerManager.playerAttribute[PlayerManager.currentTank].propsAdsorptionLevel].enabled=true;					
					PlayerManager.playerAttribute[PlayerManager.currentTank].propsAdsorptionLevel++;
				}				
				break;			
		}
		// Refreshes the price so it reflects the level just bought.
		ChangeSkillLabel();		
	}	
}
