/*
 * Draws a main menu with Unity's immediate-mode GUI, scaling an 800x480 design layout to the
 * current screen. Start loads button textures from Resources into the inspector-supplied GUIStyles
 * and computes every rectangle. OnEnable shows a loading cover, and four seconds later loadingoff
 * hides it and broadcasts banneradds under the "alladsCallings" object. Until then OnGUI draws
 * nothing of the menu. Afterwards it draws either the about page or the menu, with Escape toggling
 * a full-screen exit overlay through Update. The static IsSound flag decides whether the attached
 * audio plays.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MainMenuNew : MonoBehaviour
{
	/// <summary>
	/// Static, so the sound choice survives loading another scene and returning to this menu.
	/// </summary>
	[System.NonSerialized]
	 public static bool IsSound = true;
	public Texture2D backgroundScreen1,backgroundScreen2,backgroundScreen3,exitbg;
	public Texture2D logo,logo1,bottomLine,aboutUs;
	public GUIStyle playStyle;
	public GUIStyle rateStyle;
	public GUIStyle moreStyle;
	public GUIStyle aboutStyle;
	public GUIStyle exitStyle;
	public GUIStyle backStyle;
	public GUIStyle soundon;
	public GUIStyle soundoff;
	public GUIStyle TryStyle;
	public GUIStyle CrossStyle;
	public GUIStyle quitStyle;
	public Rect backgroundScreenPos1,backgroundScreenPos2,backgroundScreenPos3,logoPos,logoPos1,bottomLinePos,menuPos;
	public Rect playPos,ratePos,morePos,aboutCPos,exitPos;
	public Rect aboutPos,backPos,soundpos,Exitbgrect,TrymePos,Crosspos,Quitpos; 
	public Texture2D texture11;
	public Texture2D adsDialogue;
	public Texture2D transparents;
	public Texture2D texture8;
	public Texture2D texture9;
	public Texture2D texture10;
	/// <summary>
	/// When true, OnGUI draws the about page instead of the menu.
	/// </summary>
	public bool showAbout;
	/// <summary>
	/// When true, the menu is hidden and the centred dialog with its three buttons is drawn
	/// instead.
	/// </summary>
	public bool removeadsSet;
	public bool isExit;
	public GameObject loadingbg;
	public GameObject removeads;
	
	[System.NonSerialized]
	public static bool onetime=true;
	/// <summary>
	/// Stays true while the loading cover is up, and OnGUI skips the menu until loadingoff clears
	/// it.
	/// </summary>
	public bool startbg=true;
	public virtual void  Start (){
		removeadsSet=false;
		// A level's dialogs leave the time scale at 0, and the loading cover waits in scaled time.
		Time.timeScale = 1f;
		backgroundScreen1 = (Texture2D)Resources.Load("MainMenu/bg");
		exitbg = (Texture2D)Resources.Load("MainMenu/Exitbg");
		logo = (Texture2D)Resources.Load("MainMenu/Title");
		aboutUs = (Texture2D)Resources.Load("aboutus");
		// Only the backgrounds are replaced, so padding, borders and other style settings still
		// come from the inspector.
		playStyle.normal.background  = (Texture2D)Resources.Load("MainMenu/Start-off");
		playStyle.hover.background  = (Texture2D)Resources.Load("MainMenu/Start-on");
		playStyle.active.background  = (Texture2D)Resources.Load("MainMenu/Start-on");
		rateStyle.normal.background  = (Texture2D)Resources.Load("MainMenu/rate-off");
		rateStyle.hover.background  = (Texture2D)Resources.Load("MainMenu/rate-on");
		rateStyle.active.background  = (Texture2D)Resources.Load("MainMenu/Srate-on");
		moreStyle.normal.background = (Texture2D)Resources.Load("MainMenu/more-games_off");
		moreStyle.hover.background  = (Texture2D)Resources.Load("MainMenu/more-games_on");
		moreStyle.active.background  = (Texture2D)Resources.Load("MainMenu/more-games_on");
		aboutStyle.normal.background  = (Texture2D)Resources.Load("MainMenu/about_off");
		aboutStyle.hover.background  = (Texture2D)Resources.Load("MainMenu/about_on");
		aboutStyle.active.background  = (Texture2D)Resources.Load("MainMenu/Sabout_on");
		exitStyle.normal.background  = (Texture2D)Resources.Load("MainMenu/exit-off");
		exitStyle.hover.background  = (Texture2D)Resources.Load("MainMenu/exit-on");
		exitStyle.active.background  = (Texture2D)Resources.Load("MainMenu/exit-on");
		backStyle.normal.background  = (Texture2D)Resources.Load("back");
		backStyle.hover.background  = (Texture2D)Resources.Load("back-on");
		backStyle.active.background  = (Texture2D)Resources.Load("back-on");
		quitStyle.normal.background  = (Texture2D)Resources.Load("MainMenu/Quit");
		quitStyle.hover.background  = (Texture2D)Resources.Load("MainMenu/Quit_h");
		quitStyle.active.background  = (Texture2D)Resources.Load("MainMenu/Quit_h");
		CrossStyle.normal.background  = (Texture2D)Resources.Load("MainMenu/Cross");
		CrossStyle.hover.background  = (Texture2D)Resources.Load("MainMenu/Cross");
		CrossStyle.active.background  = (Texture2D)Resources.Load("MainMenu/Cross");
		TryStyle.normal.background  = (Texture2D)Resources.Load("MainMenu/Try-Me");
		TryStyle.hover.background  = (Texture2D)Resources.Load("MainMenu/Tryme_h");
		TryStyle.active.background  = (Texture2D)Resources.Load("MainMenu/Tryme_h");
		soundon.normal.background  = (Texture2D)Resources.Load("MainMenu/Sound-on");
		soundon.hover.background  = (Texture2D)Resources.Load("MainMenu/Sound-on");
		soundon.active.background  = (Texture2D)Resources.Load("MainMenu/Sound-on");
		soundoff.normal.background  = (Texture2D)Resources.Load("MainMenu/Sound-off");
		soundoff.hover.background  = (Texture2D)Resources.Load("MainMenu/Sound-off");
		soundoff.active.background  = (Texture2D)Resources.Load("MainMenu/Sound-off");
		// Sizes are in 800x480 design units. On a 1920x1080 screen, soundpos becomes x 1752, y 22,
		// 144 wide and 135 high.
		backgroundScreenPos1 = new Rect (0, 0, GetWidth(800), GetHeight(480));
		Exitbgrect = new Rect (0, 0, GetWidth(800), GetHeight(480));
		soundpos = new Rect (GetWidth(730), GetHeight(10), GetWidth(60), GetHeight(60));

		// The logo is sized from width alone: 40% of the screen wide, keeping an 843:212 aspect,
		// with x at 4% of the width. At 1920 wide that gives x 76.8, width 768 and height about
		// 193.
		logoPos = new Rect ((Screen.width - Screen.width * 0.8f)/5, 
			                Screen.height * 0.0005f, 
			                Screen.width * 0.4f, 
			                (Screen.width * .4f)*212/843
		);
		playPos = new Rect (GetWidth(520), GetHeight(100), GetWidth(280), GetHeight(80));
		ratePos = new Rect (GetWidth(520), GetHeight(200), GetWidth(230), GetHeight(65));
		morePos = new Rect (GetWidth(520), GetHeight(280), GetWidth(230), GetHeight(65));
		aboutPos = new Rect (GetWidth(112), GetHeight(350), GetWidth(280), GetHeight(59));
		TrymePos = new Rect (GetWidth(470), GetHeight(350), GetWidth(250), GetHeight(59));
		Crosspos = new Rect (GetWidth(700), GetHeight(40), GetWidth(50), GetHeight(50));
		Quitpos = new Rect (GetWidth(70), GetHeight(350), GetWidth(250), GetHeight(59));
		exitPos = new Rect (GetWidth(720), GetHeight(400), GetWidth(72), GetHeight(72));
		aboutCPos = new Rect (0, 0, GetWidth(800), GetHeight(480));
		backPos = new Rect (GetWidth(10), GetHeight(438), GetWidth(104), GetHeight(40));
		// Brings the attached AudioSource in line with IsSound each time the scene starts.
		if(IsSound)
			audio.Play();
		else
			audio.Stop();
	}


	/// <summary>
	/// Runs before Start on the first enable and again on every re-enable, restarting the cover
	/// each time. Invoke finds loadingoff by its string name, so renaming that method stops the
	/// cover from ever closing.
	/// </summary>
	public virtual void  OnEnable (){
		startbg=true;
		removeads.SetActive(false);
		loadingbg.SetActive(true);
		Invoke("loadingoff",4);
		print("script was enabled"); 
	}

	public virtual void  loadingoff (){
		loadingbg.SetActive(false);
		removeads.SetActive(true);
		startbg=false;
		// Find returns null when no active object has this name, and the chained call would then
		// throw. DontRequireReceiver only stops an error when no receiver has banneradds.
		GameObject.Find("alladsCallings").gameObject.BroadcastMessage("banneradds", SendMessageOptions.DontRequireReceiver);
	}


	public virtual void Update (){
		// On Android the back button arrives as Escape, so pressing it twice opens and closes the
		// exit overlay.
		if (Input.GetKeyDown(KeyCode.Escape)){
			isExit = !isExit;
			print(isExit);
		}
	}
	


	/// <summary>
	/// Unity can call this several times per frame for layout and input events, and a button
	/// reports a click only on the matching event. The dialog is drawn last, so it sits on top.
	/// </summary>
	public virtual void  OnGUI (){
		if(!startbg){
			if(showAbout)
				showAboutWindow();
			else if(!removeadsSet)
				showGUI();
		}
		if(removeadsSet){
			// The dialog is 80% of the screen width, keeps a 755:432 aspect and is centred. At
			// 1920x1080 that is 1536 by about 879, placed at x 192 and y about 101.
			GUI.DrawTexture(new Rect((Screen.width-Screen.width*.8f)/2
			                         ,(Screen.height-(Screen.width*.8f)*432/755) /2, 
			                         Screen.width*.8f,(Screen.width*.8f)*432/755), adsDialogue);
			if(GUI.Button(new Rect((Screen.width-Screen.width*.6f)/2,
				          	(Screen.height-Screen.height*.34f),
				          	Screen.width*.2f,
				          	(Screen.width*.2f)*121/452), texture8,string.Empty)){

			}
			// Both this button and the corner one below close the dialog, and the menu reappears
			// on the next OnGUI pass.
			if(GUI.Button(new Rect ((Screen.width-Screen.width*.34f), 
			                        Screen.height-Screen.height*.34f, 
			                        Screen.width*.2f,
			                        (Screen.width*.2f)*121/452),texture9,string.Empty)){
				removeadsSet=false;
			}
			if(GUI.Button(new Rect(Screen.width*.8f, 
			                       (Screen.height*.12f), 
			                       Screen.width*.1f,
			                       Screen.width*.1f),texture10,string.Empty)){
				removeadsSet=false;
			}
		}

	}
	
	
	/// <summary>
	/// WaitForSeconds(0) yields for about one frame, and i runs from 0 to 80, so the scene loads
	/// after roughly 81 frames. It has to be started with StartCoroutine.
	/// </summary>
	public virtual IEnumerator  nextlevel (){
		int i=0;
		while(i<=80){
			yield return new WaitForSeconds(0);
			i++;
		}
		Application.LoadLevel("levelmanue");
		
	}
	
	/// <summary>
	/// Both sound buttons share soundpos and test opposite values of IsSound. The icon therefore
	/// shows the current state, and a click flips it together with the audio.
	/// </summary>
	public virtual void  showGUI (){
		GUI.DrawTexture(logoPos, logo);
		if(IsSound && GUI.Button(soundpos,"",soundon)){
			IsSound = false;
			audio.Stop();
		}
		if(!IsSound && GUI.Button(soundpos,"",soundoff)){
			IsSound = true;
			audio.Play();
		}
		// While the overlay is up, only Quit and the Escape key respond.
		if(!isExit){
			if(GUI.Button(playPos,string.Empty,playStyle)){
				print("start ap ");
				
				print("Start ap ad is comming");
				
				// Loads the scene by name, so it must be listed in the build settings.
				Application.LoadLevel("levelmanue");
				removeadsSet=false;
				
			}
			
			
			if(GUI.Button(ratePos,string.Empty,rateStyle)){
				
				removeadsSet=false;
				
				SocialNetworks.ShareURL("Real Crane Simulator Fun 2019", "https://play.google.com/store/apps/details?id=com.samplestudio.crane.simulator.game");
				
				
			}
			
			if(GUI.Button(morePos,string.Empty,moreStyle)){
				removeadsSet=false;
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
			}
			
			if(GUI.Button(aboutPos,string.Empty,aboutStyle)){
				showAbout = true;
			}
			
			// Application.Quit is ignored in the editor and only closes a built player.
			if(GUI.Button (exitPos, string.Empty, exitStyle)){
				Application.Quit();
			}
		}
		if(isExit){
			GUI.DrawTexture (Exitbgrect, exitbg);
			
			if(GUI.Button (Quitpos, string.Empty, quitStyle)){
				Application.Quit();
				print("quit");
			}
		}
	}
	
	public virtual void  showAboutWindow (){
		GUI.DrawTexture(aboutCPos, aboutUs);
		if(GUI.Button(backPos,string.Empty,backStyle)){
			showAbout = false;
		}
	}
	
	/// <summary>
	/// Treats value as a share of 480 and applies it to Screen.height, truncating to int. For
	/// example, 240 on a 1080-high screen gives 50% and returns 540.
	/// </summary>
	public virtual int  GetHeight ( float  value  ){
		float coff = ((value*100)/480);
		return (int)((Screen.height*coff)/100);
	}
	
	/// <summary>
	/// Same as GetHeight but scaled against 800 and the screen width. For example, 520 on a
	/// 1920-wide screen gives 65% and returns 1248.
	/// </summary>
	public virtual int  GetWidth ( float  value  ){
		float coff = ((value*100)/800);
		return (int)((Screen.width*coff)/100);
	}
}
