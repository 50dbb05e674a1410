using UnityEngine;
using Xunit;

// One class, so the tests run one at a time over the shared statics; each sets the state it needs.
public class JobTests {

	/// <summary>
	/// Every static the screens read is reset before new Scene, so that the wake-up sees this state
	/// and not the previous test's.
	/// </summary>
	static Scene Fresh(){
		UIManager.MusicVulome=1;
		UIManager.SoundVulome=1;
		UIManager.gameQuality=0;
		UIManager.currentLang="Chinese";
		UIManager.level=new int[50];
		// Only the first level is unlocked.
		UIManager.level[0]=1;
		UIManager.levelStarNum=new int[50];
		// Only tank 0 is owned.
		UIManager.tank=new int[]{1,0,0,0};
		UIManager.PlayIntroCinematic=true;
		UIManager.gameState=UIManager.GameState.run;
		PlayerManager.playerGoldNum=0;
		PlayerManager.currentTank=0;
		for(int i=0;i<4;i++) PlayerManager.playerAttribute[i]=new PlayerAttribute();
		PlayerManager.playerTransform=null;
		PlayerManager.WeaponsScript=null;
		NPCManager.currentWaveNum=1;
		SelectTanks.currentTankPage=0;
		Time.timeScale=1;
		Application.loadedLevel=0;
		Application.quitCalled=false;
		PlayerPrefs.DeleteAll();
		return new Scene();
	}

	static PlayerAttribute Tank0 { get { return PlayerManager.playerAttribute[0]; } }

	// Loading
	[Fact]
	public void LoadingLoadsSceneOneAndSwapsTheEntries(){
		Scene s=Fresh();
		Loading loading=s.Open("loading").GetComponent<Loading>();
		s.Frame();
		Assert.Equal(1,Application.loadedLevel);
		Assert.Equal(new Vector3(502,41,0),loading.LoadBar.localScale);
		Assert.Equal(Vector3.zero,loading.loadEnter[0].localScale);
		Assert.Equal(Vector3.one,loading.loadEnter[1].localScale);
	}

	// Main menu
	[Fact]
	public void MainMenuIntroPlaysTheAnimationAndScaleTweens(){
		Scene s=Fresh();
		GameObject menu=s.Open("menu");
		Assert.True(menu.GetComponent<Animation>().isPlaying);
		Assert.All(menu.GetComponentsInChildren<TweenScale>(),t=>Assert.True(t.enabled));
		s.Frame();
		Assert.All(menu.GetComponent<MainMenu>().scaleTrans,t=>Assert.Equal(Vector3.one,t.localScale));
	}

	[Fact]
	public void MainMenuWithoutIntroSetsTargetsToFullScale(){
		Scene s=Fresh();
		UIManager.PlayIntroCinematic=false;
		GameObject menu=s.Open("menu");
		Assert.False(menu.GetComponent<Animation>().isPlaying);
		Assert.All(menu.GetComponentsInChildren<TweenScale>(),t=>Assert.False(t.enabled));
		Assert.All(menu.GetComponent<MainMenu>().scaleTrans,t=>Assert.Equal(Vector3.one,t.localScale));
	}

	// Settings and quality
	[Fact]
	public void SettingsShowStoredValuesAndSwitchLanguageAndQuality(){
		Scene s=Fresh();
		UIManager.gameQuality=1;
		UIManager.MusicVulome=0.3f;
		UIManager.SoundVulome=0;
		Setting setting=s.Open("settings").GetComponent<Setting>();
		Assert.False(setting.qualityOption[0].enabled);
		Assert.True(setting.qualityOption[1].enabled);
		Assert.Equal(0.3f,setting.musicSlider[0].sliderValue);
		Assert.Equal(0,setting.musicSlider[1].sliderValue);
		s.Click("settings","English");
		Assert.Equal("English",UIManager.currentLang);
		Assert.True(setting.lang[1].enabled);
		Assert.False(setting.lang[0].enabled);
		Assert.All(setting.switcher,l=>Assert.Equal(l.nameEN,l.GetComponent<UILabel>().text));
		s.Click("settings","Chinese");
		Assert.All(setting.switcher,l=>Assert.Equal(l.nameCN,l.GetComponent<UILabel>().text));
		s.Click("settings","High");
		Assert.Equal(0,UIManager.gameQuality);
		Assert.True(setting.qualityOption[0].enabled);
	}

	[Fact]
	public void QualityPickerSetsQualityAndSoundAndPlaysItsTween(){
		Scene s=Fresh();
		GameQuality quality=s.Open("quality").GetComponent<GameQuality>();
		s.Click("quality","Low");
		Assert.Equal(1,UIManager.gameQuality);
		Assert.Equal(0,UIManager.SoundVulome);
		Assert.True(quality.qualityOption[1].enabled);
		Assert.False(quality.qualityOption[0].enabled);
		Assert.True(quality.qualityTT.enabled);
		s.Click("quality","High");
		Assert.Equal(0,UIManager.gameQuality);
		Assert.Equal(1,UIManager.SoundVulome);
	}

	// Levels
	[Fact]
	public void LevelsShowLocksAndPickAnUnlockedLevel(){
		Scene s=Fresh();
		UIManager.level[1]=1;
		UIManager.levelStarNum[0]=2;
		Levels levels=s.Open("levels").GetComponent<Levels>();
		Assert.Equal("UI_PageNumber02",levels.levelPage[0].spriteName);
		// On the first page the left arrow is dimmed and its collider is off.
		Assert.Equal(0.3f,levels.pageSprite[0].color.a);
		Assert.False(levels.pageCollider[0].enabled);
		Assert.Equal("2",levels.levelLabel[1].text);
		Assert.True(levels.levelLock[2].enabled);
		Assert.False(levels.levelLabel[2].enabled);
		// Two stars for level 1: the first two are full, the third is empty.
		Assert.Equal(new[]{"UI_Star02_Small","UI_Star02_Small","UI_Star01_Small"},new[]{levels.levelStar[0].spriteName,levels.levelStar[1].spriteName,levels.levelStar[2].spriteName});
		Assert.Equal("UI_Button_RectangleBackground_White",levels.levelBack[0].spriteName);
		// Buttons are named by level number, so "2" selects slot index 1.
		s.Click("levels","2");
		Assert.Equal(2,NPCManager.currentWaveNum);
		Assert.Equal("UI_Button_RectangleBackground_White",levels.levelBack[1].spriteName);
		Assert.Equal("UI_Button_RectangleBackground",levels.levelBack[0].spriteName);
	}

	[Fact]
	public void LevelsOpenOnTheCurrentWavesPageWithTheLastPageArrowDimmed(){
		Scene s=Fresh();
		NPCManager.currentWaveNum=43;
		Levels levels=s.Open("levels").GetComponent<Levels>();
		// Wave 43 is on the fifth page of ten levels, in the third slot.
		Assert.Equal("UI_PageNumber02",levels.levelPage[4].spriteName);
		Assert.Equal("UI_Button_RectangleBackground_White",levels.levelBack[2].spriteName);
		Assert.False(levels.pageCollider[1].enabled);
		Assert.True(levels.pageCollider[0].enabled);
	}

	[Fact]
	public void LevelsPageChangeSelectsTheFirstLevelOnlyWhenUnlocked(){
		Scene s=Fresh();
		Levels levels=s.Open("levels").GetComponent<Levels>();
		// Level 11 is locked, so the wave stays and Enter is disabled.
		s.Click("levels","PageRight");
		Assert.Equal(1,NPCManager.currentWaveNum);
		Assert.False(levels.enterButton.enabled);
		Assert.Equal(0.5f,levels.enderSprite.alpha);
		UIManager.level[20]=1;
		s.Click("levels","PageRight");
		// Level 21, unlocked above, is first on the third page and becomes the wave.
		Assert.Equal(21,NPCManager.currentWaveNum);
		Assert.True(levels.enterButton.enabled);
	}

	[Fact]
	public void LevelsLockedSlotKeepsTheWave(){
		Scene s=Fresh();
		s.Open("levels");
		// Level 3 is locked, so the wave does not change.
		s.Click("levels","3");
		Assert.Equal(1,NPCManager.currentWaveNum);
	}

	// Tanks
	[Fact]
	public void TanksShowLocksAndPriceOrTakeAnUnlockedTank(){
		Scene s=Fresh();
		UIManager.tank[2]=1;
		SelectTanks tanks=s.Open("tanks").GetComponent<SelectTanks>();
		// Tank 1 on page 1 is not owned, so its price shows and Enter is dimmed.
		s.Click("tanks","PageRight");
		Assert.True(tanks.lockLabel[0].activeSelf);
		Assert.Equal("$: 2000",tanks.lockLabel[0].GetComponent<LangBel>().nameEN);
		Assert.Equal("UI_PCTank02",tanks.PCTank[0].spriteName);
		Assert.Equal(0.65f,tanks.PCTank[0].alpha);
		Assert.False(tanks.enterBox.enabled);
		Assert.Equal(0.5f,tanks.enterSprite[0].alpha);
		Assert.Equal(0,PlayerManager.currentTank);
		// Tank 2 is owned, so moving onto its page selects it.
		s.Click("tanks","PageRight");
		Assert.Equal(2,PlayerManager.currentTank);
		Assert.False(tanks.lockLabel[1].activeSelf);
		Assert.Equal(1,tanks.PCTank[1].alpha);
		Assert.Equal(0,tanks.PCTank[0].alpha);
		Assert.True(tanks.enterBox.enabled);
	}

	[Fact]
	public void TanksPageZeroKeepsTheLastPrice(){
		Scene s=Fresh();
		SelectTanks.currentTankPage=3;
		SelectTanks tanks=s.Open("tanks").GetComponent<SelectTanks>();
		Assert.False(tanks.tankPageCollider[1].enabled);
		// Setting the page directly makes PageLeft land on page 0. That page has no price, so the
		// label keeps the one set for page 3.
		SelectTanks.currentTankPage=1;
		s.Click("tanks","PageLeft");
		Assert.Equal("$: 8000",tanks.lockLabel[0].GetComponent<LangBel>().nameEN);
		Assert.False(tanks.tankPageCollider[0].enabled);
	}

	[Fact]
	public void LangBelFollowsNewTextAndLanguage(){
		Scene s=Fresh();
		UIManager.currentLang="English";
		UILabel price=s.Open("tanks").GetComponent<SelectTanks>().lockLabel[0].GetComponent<UILabel>();
		// Two steps reach page 2, where the price is 4000.
		s.Click("tanks","PageRight");
		s.Click("tanks","PageRight");
		s.Frame();
		Assert.Equal("$: 4000",price.text);
		UIManager.currentLang="Chinese";
		s.Frame();
		Assert.Equal(price.GetComponent<LangBel>().nameCN,price.text);
	}

	[Fact]
	public void PriceCostShowsTheCurrentTankPagesPrice(){
		Scene s=Fresh();
		SelectTanks.currentTankPage=3;
		// Page 3 costs 8000. Page 0 has no price and leaves the label empty.
		Assert.Equal("cost\n8000$?",s.Open("price").GetComponent<PriceCost>().l.text);
		SelectTanks.currentTankPage=0;
		Assert.Equal("",s.Open("price").GetComponent<PriceCost>().l.text);
	}

	// Shop
	[Fact]
	public void ShopOpensWithIconsLightsPricesAndGold(){
		Scene s=Fresh();
		PlayerManager.currentTank=1;
		PlayerManager.playerAttribute[1].ArmorLevel=4;
		PlayerManager.playerAttribute[1].weaponsLevel=7;
		PlayerManager.playerGoldNum=55;
		GameShop shop=s.Open("shop").GetComponent<GameShop>();
		// Armour level 4 shows tier 02 and weapons level 7 shows tier 03.
		Assert.Equal(new[]{"UI_Shop_Armor02_02","UI_Shop_FirePower03_02","UI_Shop_MovementSpeed_02"},new[]{shop.attSprite[0].spriteName,shop.attSprite[1].spriteName,shop.attSprite[2].spriteName});
		// Lights 0 to level-1 are on: level 4 lights indices 0 to 3.
		Assert.True(shop.armorLight[3].enabled);
		Assert.False(shop.armorLight[4].enabled);
		Assert.True(shop.weaponsLight[6].enabled);
		Assert.Equal("150",shop.skillLabel[0].text);
		Assert.Equal("300",shop.skillLabel[1].text);
		// The props adsorption price at level 0 is 10.
		Assert.Equal("10",shop.skillLabel[5].text);
		Assert.Equal("55",shop.shopLabel.text);
		PlayerManager.AddGold(5);
		s.Frame();
		Assert.Equal("60",shop.shopLabel.text);
	}

	[Fact]
	public void ShopBuysOneLevel(){
		Scene s=Fresh();
		PlayerManager.playerGoldNum=100;
		GameShop shop=s.Open("shop").GetComponent<GameShop>();
		// Button6 is props adsorption: 100 - 10 = 90 gold, and the next level costs 30.
		s.Click("shop","Button6");
		Assert.Equal(90,PlayerManager.playerGoldNum);
		Assert.Equal(1,Tank0.propsAdsorptionLevel);
		Assert.True(shop.propsAdsorptionLight[0].enabled);
		Assert.Equal("30",shop.skillLabel[5].text);
	}

	[Fact]
	public void ShopRefusesTooLittleGoldAndLevelsPastTen(){
		Scene s=Fresh();
		PlayerManager.playerGoldNum=9;
		Tank0.weaponsLevel=10;
		GameShop shop=s.Open("shop").GetComponent<GameShop>();
		// 9 gold is less than the price of 10, so nothing is bought.
		s.Click("shop","Button3");
		Assert.Equal(0,Tank0.moveSpeedLevel);
		Assert.False(shop.moveSpeedLight[0].enabled);
		PlayerManager.playerGoldNum=1000;
		// Level 10 is the cap: the purchase is refused and the gold is untouched.
		s.Click("shop","Button2");
		Assert.Equal(10,Tank0.weaponsLevel);
		Assert.Equal(1000,PlayerManager.playerGoldNum);
	}

	[Fact]
	public void ShopIconChangesTierAtLevelThree(){
		Scene s=Fresh();
		PlayerManager.playerGoldNum=1000;
		Tank0.ArmorLevel=2;
		GameShop shop=s.Open("shop").GetComponent<GameShop>();
		s.Click("shop","Button1");
		// Going from level 2 to 3 moves the icon to tier 02.
		Assert.Equal("UI_Shop_Armor02",shop.attSprite[0].spriteName);
	}

	[Fact]
	public void ShopResetRefundsEightyPercentAndClearsLevels(){
		Scene s=Fresh();
		Tank0.ArmorLevel=3;
		Tank0.turretSpeedLevel=1;
		GameShop shop=s.Open("shop").GetComponent<GameShop>();
		s.Click("shop","Reset");
		// 80% of the 90 spent on three armour levels plus 80% of the 10 spent on one turret speed
		// level.
		Assert.Equal(72+8,PlayerManager.playerGoldNum);
		Assert.Equal(0,Tank0.ArmorLevel);
		Assert.Equal(0,Tank0.turretSpeedLevel);
		Assert.False(shop.armorLight[2].enabled);
		Assert.False(shop.turretSpeedLight[0].enabled);
		Assert.Equal("10",shop.skillLabel[0].text);
		Assert.Equal("UI_Shop_Armor01",shop.attSprite[0].spriteName);
	}

	[Fact]
	public void ShopExitPlaysTheClosingTweenAndPushesLevelsToTheLiveTank(){
		Scene s=Fresh();
		// Opened first so a live TankWeapons exists for Exit to update.
		s.Open("tank");
		Tank0.weaponsLevel=2;
		Tank0.ArmorLevel=1;
		Tank0.attackSpeedLevel=3;
		TweenPosition[] tp=s.Open("shop").GetComponents<TweenPosition>();
		s.Click("shop","Exit");
		Assert.True(tp[1].enabled);
		TankWeapons weapons=PlayerManager.WeaponsScript;
		Assert.Equal(new[]{2,1,3},new[]{weapons.weaponsLevel,weapons.armorLevel,weapons.attackSpeedLevel});
	}

	[Fact]
	public void ShopExitStartsNoTweenWhileOneRunsAndPushesNothingWithoutATank(){
		Scene s=Fresh();
		s.Open("tank");
		// With no player transform, Exit leaves the live tank's levels alone.
		PlayerManager.playerTransform=null;
		Tank0.weaponsLevel=2;
		TweenPosition[] tp=s.Open("shop").GetComponents<TweenPosition>();
		// The opening tween is marked as running, so Exit must not start the closing one.
		tp[0].enabled=true;
		s.Click("shop","Exit");
		Assert.False(tp[1].enabled);
		Assert.Equal(0,PlayerManager.WeaponsScript.weaponsLevel);
	}

	// Pause
	[Fact]
	public void PauseOpensAtStoredVolumesSavesAndCloseResumes(){
		Scene s=Fresh();
		UIManager.MusicVulome=0.3f;
		UIManager.SoundVulome=0.6f;
		UIManager.gameState=(UIManager.GameState)1;
		GameObject pause=s.Open("pause");
		GamePause panel=pause.GetComponent<GamePause>();
		Assert.Equal(0.3f,panel.pauseMusicSlider[0].sliderValue);
		Assert.Equal(0.6f,panel.pauseMusicSlider[1].sliderValue);
		s.Click("pause","Close");
		// Close writes the volumes to PlayerPrefs at once. Resuming waits for the next frame.
		Assert.Equal(0.6f,PlayerPrefs.GetFloat("SoundVulome"));
		s.Frame();
		Assert.Equal(UIManager.GameState.run,UIManager.gameState);
		Assert.Equal(1,Time.timeScale);
		Assert.False(pause.activeSelf);
	}

	[Fact]
	public void PauseSecondClickWhileTweeningKeepsItsDirection(){
		Scene s=Fresh();
		GamePause panel=s.Open("pause").GetComponent<GamePause>();
		s.Click("pause","Close");
		s.Click("pause","Help");
		// The second click leaves the tween running in the direction the first click set.
		Assert.Equal(AnimationOrTween.Direction.Reverse,panel.pauseTP.direction);
	}

	[Fact]
	public void PauseTweenWithNoChoiceDoesNothing(){
		Scene s=Fresh();
		GameObject pause=s.Open("pause");
		// A running tween with no button chosen leaves the game paused and the panel shown.
		pause.GetComponent<GamePause>().pauseTP.enabled=true;
		s.Frame();
		Assert.True(pause.activeSelf);
		Assert.Equal(0,Time.timeScale);
		Assert.False(Application.quitCalled);
		Assert.False(UIManager.UIMANAGER.help.activeSelf);
	}

	[Fact]
	public void PauseQuitSavesAndQuits(){
		Scene s=Fresh();
		// Pause is not open, so Click opens it, which also stops time.
		s.Click("pause","Quit");
		s.Frame();
		Assert.True(Application.quitCalled);
		Assert.True(PlayerPrefs.HasKey("currentLang"));
	}

	[Fact]
	public void PauseMainMenuLoadsSceneTwoAndShowsTheMenu(){
		Scene s=Fresh();
		GameObject pause=s.Open("pause");
		s.Click("pause","MainMenu");
		s.Frame();
		UIManager m=UIManager.UIMANAGER;
		Assert.Equal(2,Application.loadedLevel);
		Assert.Equal(1,Time.timeScale);
		Assert.True(m.mask.activeSelf&&m.backGround.activeSelf&&m.mainMenu.activeSelf);
		Assert.False(m.gameScene.activeSelf);
		Assert.False(pause.activeSelf);
	}

	[Fact]
	public void PauseHelpShowsHelp(){
		Scene s=Fresh();
		GameObject pause=s.Open("pause");
		s.Click("pause","Help");
		s.Frame();
		Assert.True(UIManager.UIMANAGER.help.activeSelf);
		Assert.False(pause.activeSelf);
	}

	// Erase
	[Fact]
	public void DeleteErasesSavedData(){
		Scene s=Fresh();
		// Saving first gives the delete screen something to erase when it wakes.
		UIManager.SaveData();
		s.Open("delete");
		Assert.False(PlayerPrefs.HasKey("currentLang"));
	}
}
