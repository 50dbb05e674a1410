using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// Does the engine's part for the menu scripts: builds UIManager and each screen as its scene or
/// prefab holds them, sends Awake and Start, turns a click into the message NGUI sends, runs frames
/// and shows what a screen shows.
/// </summary>
public class Scene {

	/// <summary>
	/// The UIManager object, with the five panels built as its children.
	/// </summary>
	public GameObject manager;
	/// <summary>
	/// Keyed by screen name. Opening a screen again replaces its entry, so later clicks and Frame
	/// reach only the newest copy.
	/// </summary>
	readonly Dictionary<string,GameObject> screens=new Dictionary<string,GameObject>();

	/// <summary>
	/// The panels are assigned before Wake so UIManager's Awake and Start find them. Only GameScene
	/// starts shown.
	/// </summary>
	public Scene(){
		manager=new GameObject("UIManager");
		UIManager m=manager.AddComponent<UIManager>();
		m.mask=Panel("Mask",false);
		m.backGround=Panel("BackGround",false);
		m.mainMenu=Panel("MainMenu",false);
		m.help=Panel("Help",false);
		m.gameScene=Panel("GameScene",true);
		Wake(manager);
	}

	GameObject Panel(string name,bool shown){
		GameObject panel=Child(manager,name);
		panel.SetActive(shown);
		return panel;
	}

	/// <summary>
	/// Opens the screen as its prefab is instantiated: built anew, then Awake and Start.
	/// </summary>
	public GameObject Open(string screen){
		GameObject root=Build(screen);
		screens[screen]=root;
		Wake(root);
		return root;
	}

	/// <summary>
	/// What an NGUI button sends: the screen's handler with the button object, read by its name.
	/// The screen is opened first when it is not open or its own code destroyed it.
	/// </summary>
	public void Click(string screen,string button){
		GameObject root;
		// An entry whose root is no longer active counts as closed, so a click on a screen that
		// hid itself opens a fresh copy first.
		if(!screens.TryGetValue(screen,out root)||!root.activeSelf) root=Open(screen);
		// Handlers read the button from the passed object's name. Screens without a handler get
		// "", and DontRequireReceiver lets that message go unanswered without an error.
		root.SendMessage(Handler(screen,button),new GameObject(button),SendMessageOptions.DontRequireReceiver);
	}

	static string Handler(string screen,string button){
		switch(screen){
		// Only the two language buttons change language. Any other name, e.g. "High" or "Low",
		// goes to SetQuality.
		case "settings": return button=="Chinese"||button=="English"?"ChangeLang":"SetQuality";
		case "quality": return "SetQuality";
		case "levels": return "SelectLevel";
		case "tanks": return "SelectTank";
		// Any name other than Reset or Exit, e.g. "Button6", is an attribute purchase.
		case "shop": return button=="Reset"?"ShopReset":button=="Exit"?"Exit":"AttributeChange";
		case "pause": return "PausePanel";
		}
		return "";
	}

	static void Wake(GameObject root){
		MonoBehaviour[] all=root.GetComponentsInChildren<MonoBehaviour>();
		// Every behaviour gets Awake before any gets Start, as in the engine. Start goes only to
		// those still enabled after all Awakes.
		foreach(MonoBehaviour mb in all) mb.Invoke("Awake",0);
		foreach(MonoBehaviour mb in all) if(mb.enabled) mb.Invoke("Start",0);
	}

	/// <summary>
	/// One frame: Update to every enabled behaviour that is still active.
	/// </summary>
	public void Frame(){
		// The list is taken before any Update runs, so objects made during this frame wait for the
		// next one.
		List<MonoBehaviour> all=new List<MonoBehaviour>(manager.GetComponentsInChildren<MonoBehaviour>());
		foreach(GameObject root in screens.Values) all.AddRange(root.GetComponentsInChildren<MonoBehaviour>());
		// Only the object's own activeSelf is checked, not its parents'.
		foreach(MonoBehaviour mb in all) if(mb.enabled&&mb.gameObject.activeSelf) mb.Invoke("Update",0);
	}

	/// <summary>
	/// One typed line: SCREEN, SCREEN BUTTON or gold N; then one frame, the screen and the status.
	/// </summary>
	public string Run(string line){
		// Words are split on single spaces. An empty line gives [""] and only runs a frame and
		// prints the status.
		string[] words=line.Trim().Split(' ');
		string screen=null;
		if(words[0]=="gold"){
			PlayerManager.AddGold(int.Parse(words[1]));
		}else if(words[0]!=""){
			screen=words[0];
			if(words.Length>1) Click(screen,words[1]);
			else Open(screen);
		}
		Frame();
		StringBuilder s=new StringBuilder();
		// The screen is printed after the frame, so it shows what that frame's Updates did.
		if(screen!=null) Show(screens[screen],"",s);
		s.Append(Status()).Append('\n');
		return s.ToString();
	}

	static void Show(GameObject go,string indent,StringBuilder s){
		s.Append(indent).Append(go.name).Append(go.activeSelf?"":" hidden");
		foreach(Component c in go.GetComponents<Component>()){
			string d=Describe(c);
			// Components that Describe returns null for are left out of the line.
			if(d!=null) s.Append(' ').Append(c.GetType().Name).Append('(').Append(d).Append(')');
		}
		s.Append('\n');
		for(int i=0;i<go.transform.childCount;i++) Show(go.transform.GetChild(i).gameObject,indent+"  ",s);
	}

	static string Describe(Component c){
		// Worked out before the type checks. Only sprites, labels, colliders and tweens print it.
		string on=c is Behaviour b&&b.enabled?"on":"off";
		if(c is Transform t) return "scale "+t.localScale;
		if(c is UISprite sp) return "'"+sp.spriteName+"' alpha "+sp.alpha+" "+on;
		if(c is UILabel l) return "'"+l.text.Replace("\n","\\n")+"' alpha "+l.alpha+" "+on;
		if(c is UISlider sl) return ""+sl.sliderValue;
		if(c is Animation a) return a.isPlaying?"played":"not played";
		if(c is BoxCollider||c is UITweener) return on;
		return null;
	}

	static string Status(){
		string panels="";
		for(int i=0;i<UIManager.UIMANAGER.transform.childCount;i++){
			GameObject panel=UIManager.UIMANAGER.transform.GetChild(i).gameObject;
			if(panel.activeSelf) panels+=" "+panel.name;
		}
		// The presence of "currentLang" is taken to mean a full save exists. The keys are read
		// with the spelling under which they are stored.
		string saved=PlayerPrefs.HasKey("currentLang")?"music "+PlayerPrefs.GetFloat("MusicVulome")+" sound "+PlayerPrefs.GetFloat("SoundVulome")+" quality "+PlayerPrefs.GetInt("gameQuality")+" "+PlayerPrefs.GetString("currentLang"):"nothing";
		string tank=PlayerManager.WeaponsScript==null?"none":"weapons "+PlayerManager.WeaponsScript.weaponsLevel+" armour "+PlayerManager.WeaponsScript.armorLevel+" attack speed "+PlayerManager.WeaponsScript.attackSpeedLevel;
		return "[gold "+PlayerManager.playerGoldNum+" | tank "+PlayerManager.currentTank+" | wave "+NPCManager.currentWaveNum+" | level "+Application.loadedLevel
			+" | time "+Time.timeScale+" | "+UIManager.gameState+" | "+UIManager.currentLang+" | quality "+UIManager.gameQuality
			+" | music "+UIManager.MusicVulome+" sound "+UIManager.SoundVulome+" | showing"+panels+" | saved: "+saved+" | live tank: "+tank+"]";
	}

	static GameObject Child(GameObject parent,string name){
		GameObject go=new GameObject(name);
		go.transform.parent=parent.transform;
		return go;
	}

	/// <summary>
	/// One new child per name, each holding one T. made[i] belongs to names[i].
	/// </summary>
	static T[] Add<T>(GameObject parent,params string[] names) where T:Component,new(){
		T[] made=new T[names.Length];
		for(int i=0;i<names.Length;i++) made[i]=Child(parent,names[i]).AddComponent<T>();
		return made;
	}

	/// <summary>
	/// Puts the new component on the same object as on[i], so the two arrays line up index for
	/// index.
	/// </summary>
	static T[] Also<T>(Component[] on) where T:Component,new(){
		T[] made=new T[on.Length];
		for(int i=0;i<on.Length;i++) made[i]=on[i].gameObject.AddComponent<T>();
		return made;
	}

	/// <summary>
	/// Numbering starts at 1: Names("Lock",3) gives Lock1, Lock2, Lock3.
	/// </summary>
	static string[] Names(string prefix,int count){
		string[] names=new string[count];
		for(int i=0;i<count;i++) names[i]=prefix+(i+1);
		return names;
	}

	/// <summary>
	/// The label starts in Chinese, matching the default language.
	/// </summary>
	static T Lang<T>(GameObject parent,string name,string cn,string en) where T:LangSwitcher,new(){
		T l=Add<T>(parent,name)[0];
		l.gameObject.AddComponent<UILabel>().text=cn;
		l.nameCN=cn;
		l.nameEN=en;
		return l;
	}

	/// <summary>
	/// Tweens start disabled so they run only when the screen's own code enables them.
	/// </summary>
	static T Off<T>(T tween) where T:Behaviour{
		tween.enabled=false;
		return tween;
	}

	static GameObject Build(string screen){
		GameObject root=new GameObject(screen);
		switch(screen){
		case "settings":
			Setting setting=root.AddComponent<Setting>();
			setting.lang=Add<UISprite>(root,"Chinese","English");
			// Only the Chinese marker starts enabled.
			setting.lang[1].enabled=false;
			setting.qualityOption=Add<UISprite>(root,"High","Low");
			setting.musicSlider=Add<UISlider>(root,"Music","Sound");
			setting.switcher=new LangSwitcher[]{Lang<LangSwitcher>(root,"Title","设置","Settings"),Lang<LangSwitcher>(root,"Back","返回","Back")};
			break;
		case "quality":
			GameQuality quality=root.AddComponent<GameQuality>();
			quality.qualityOption=Add<UISprite>(root,"High","Low");
			quality.qualityTT=Off(root.AddComponent<TweenTransform>());
			break;
		case "levels":
			Levels levels=root.AddComponent<Levels>();
			levels.pageSprite=Add<UISprite>(root,"PageLeft","PageRight");
			levels.pageCollider=Also<BoxCollider>(levels.pageSprite);
			levels.levelLock=Add<UISprite>(root,Names("Lock",10));
			levels.levelLabel=Add<UILabel>(root,Names("Number",10));
			// Three stars for each of the ten slots.
			levels.levelStar=Add<UISprite>(root,Names("Star",30));
			levels.levelPage=Add<UISprite>(root,Names("Page",5));
			levels.levelBack=Add<UISprite>(root,Names("Slot",10));
			levels.enderSlicedSprite=Add<UISlicedSprite>(root,"Enter")[0];
			levels.enterButton=levels.enderSlicedSprite.gameObject.AddComponent<BoxCollider>();
			levels.enderSprite=Add<UISprite>(root,"EnterIcon")[0];
			break;
		case "tanks":
			SelectTanks tanks=root.AddComponent<SelectTanks>();
			tanks.tankPageSprite=Add<UISprite>(root,"PageLeft","PageRight");
			tanks.tankPageCollider=Also<BoxCollider>(tanks.tankPageSprite);
			tanks.tankPage=Add<UISprite>(root,Names("Page",4));
			tanks.PCTank=Add<UISprite>(root,"Tank12","Tank34");
			tanks.enterSprite=Add<UISprite>(root,"Enter","EnterIcon");
			tanks.enterBox=tanks.enterSprite[0].gameObject.AddComponent<BoxCollider>();
			// Index 0 is the price label and index 1 the lock icon.
			tanks.lockLabel=new GameObject[]{Lang<LangBel>(root,"Price","未解锁","$: 2000").gameObject,Add<UISprite>(root,"Lock")[0].gameObject};
			break;
		case "price":
			root.AddComponent<PriceCost>().l=Add<UILabel>(root,"Cost")[0];
			break;
		case "shop":
			GameShop shop=root.AddComponent<GameShop>();
			shop.shop=root;
			// The order matters. GetComponents returns them as added, and the second one is the
			// closing tween.
			Off(root.AddComponent<TweenPosition>());
			Off(root.AddComponent<TweenPosition>());
			shop.attSprite=Add<UISprite>(root,"Armor","Weapons","MoveSpeed");
			shop.shopLabel=Add<UILabel>(root,"Gold")[0];
			shop.skillLabel=Add<UILabel>(root,Names("Price",6));
			// Ten lights per attribute, one per bought level.
			shop.armorLight=Lights(root,"Armor");
			shop.weaponsLight=Lights(root,"Weapons");
			shop.moveSpeedLight=Lights(root,"MoveSpeed");
			shop.attackSpeedLight=Lights(root,"AttackSpeed");
			shop.turretSpeedLight=Lights(root,"TurretSpeed");
			shop.propsAdsorptionLight=Lights(root,"PropsAdsorption");
			break;
		case "pause":
			GamePause pause=root.AddComponent<GamePause>();
			pause.pauseTP=Off(root.AddComponent<TweenPosition>());
			// When the tween finishes it sends CloseGamePause to this root.
			pause.pauseTP.eventReceiver=root;
			pause.pauseTP.callWhenFinished="CloseGamePause";
			pause.pauseMusicSlider=Add<UISlider>(root,"Music","Sound");
			// The battle's pause button stops time as it opens this panel.
			Time.timeScale=0;
			break;
		case "loading":
			Loading loading=root.AddComponent<Loading>();
			loading.loadEnter=new Transform[]{Child(root,"Loading").transform,Child(root,"Enter").transform};
			loading.LoadBar=Child(root,"Bar").transform;
			break;
		case "menu":
			MainMenu menu=root.AddComponent<MainMenu>();
			root.AddComponent<Animation>();
			menu.scaleTrans=new Transform[4];
			string[] targets={"Start","Levels","Tanks","Settings"};
			for(int i=0;i<targets.Length;i++){
				menu.scaleTrans[i]=Child(root,targets[i]).transform;
				// Targets start at zero scale. The menu's intro or its Start brings them to full
				// size.
				menu.scaleTrans[i].localScale=Vector3.zero;
				Off(menu.scaleTrans[i].gameObject.AddComponent<TweenScale>());
			}
			break;
		case "delete":
			root.AddComponent<delete>();
			break;
		case "tank":
			root.AddComponent<TankWeapons>();
			break;
		}
		return root;
	}

	// The lights of the levels not bought start off.
	static UISprite[] Lights(GameObject parent,string attribute){
		// Named e.g. ArmorLight1 to ArmorLight10.
		UISprite[] lights=Add<UISprite>(parent,Names(attribute+"Light",10));
		foreach(UISprite light in lights) light.enabled=false;
		return lights;
	}
}
