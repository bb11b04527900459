using UnityEngine;
using System.IO;
using System.Collections;

/// <summary>
/// Drives every screen through IMGUI; AktualnaObrazovka selects the screen and OnGUI redraws it
/// each frame, so all layout rects are recomputed per frame.
/// </summary>
public class GUISkript : MonoBehaviour 
{
	public Texture Top;
	
	Rect rTop;
	
	public Texture Bar;
	
	Rect rBar;
	
	Rect rScroll; // Rama scroll listu v info obrazovke
	
	Rect rScrollView; // Rama scroll listu v info obrazovke
	
	Rect rLogo;
	
	public Texture Logo;
	
	public Texture[] TlacitkaObr; // Texturky tlacitok v hlavnom menu
	
	public Texture[] TlacitkaObrGaleria; // Texturky tlacitok v obrazovke galerie
	
	public string[] TlacitkaTxt; // Popisky k texturam tlacitok nizsie musia byt priradene po jednom na texturu
	
	float TlacitkaVelkost;

	public Texture TlacitkoSpat; // Texturka tlacitka spat aj v menu aj v galerii
	
	// font pre x rozlisenie displeja
	public Font fBold;
	public Font fNormal;
	
	int ZvacsiFont; // pocitame si vacsi font podla rozlisenia by mali byt fonty rozmylane
	
	public string[] InfoText; // postupne texty v info obrazovke
	public string[] InfoNapisy; // postupne nadpisy v info obrazovke
	public Texture[] InfoObrazky; // postupne obrazky v info obrazovke
	
	int InfoRozkliknute; // rozklikute info sekcie s textom a obrazkom
	
	public Texture InfoPozadie;
	
	public Color InfoNapisFarba; // farba nadpisov v info obazovke
	public Color InfoTextFarba; // farba textu v info obrazovke
	
	public Texture InfoCiara; // textura cary, ktora sa nachadza medzi polozkami v info okne
	
	public Texture InfoSipkaP; // textura sipky pravej sa nachadza v info polozkach
	public Texture InfoSipkaD; // textura sipky dolnej sa nachadza v info polozkach
	
	Vector2 scrollPoz;
	
	float RychlostScrollovania;
	
	float PohybDotyku;
	
	// help info texty a obrazky
	public string[] HelpText;
	public Texture[] HelpObr;
	public Texture[] HelpBg;
	
	// aktualny Help krok
	int HelpKrok;
	
	public Texture Gulicka;
	public Texture GulickaZvolene;
	
	public Transform Focus;
	
	FileInfo[] Screenshoty; // List vsetkych screenshotov
	
	int AktualnyScreenShot; // Aky screenshot prehliadame ak je ich vela
	
	Texture2D AktualnyScreenshotTextura; // Aktualny screenshot, ktory je zobrazeny v galerii
	
	public Texture GaleriaPozadie;
	
	public ScreenshotSkript screen; // odkaz na obsluhu Screenshotov aj ich zvuku
	
	public TextAsset EULA; // EULA v textovom subore v assetoch
	
	int PocetSpusteni;
	
	bool ShareObrazovka = false;
	
	int AktualnaObrazovka = 1; // 0 - Galeria, 1 - Hlavne menu, 2 - Info, 3 - Help, 4 - EULA
	
	GUIStyle blankStyle = new GUIStyle();
	
	bool ZobrazGUI = true;

	void Start () 
	{
		// Integer division: any screen below 800*480 pixels gives 0, which makes every font size
		// 0; e.g. 1280*720 gives 2.
		ZvacsiFont = (Screen.width * Screen.height) / (800 * 480); // Pocitanie aktualneho vacsieho fontu
		
		if(Screen.width > 800)
		{
			// Above 800 px wide the scale follows density instead, e.g. 320 dpi / 135 = 2.37,
			// rounded to 2.
			ZvacsiFont = Mathf.RoundToInt(Screen.dpi / 135);
		}
		
		blankStyle.alignment = TextAnchor.MiddleCenter;
		
		PocetSpusteni = PlayerPrefs.GetInt("PocetSpusteni",0);
		
		// A stored count of 0 means the licence was never accepted, so the first screen is the
		// EULA and the counter is not advanced here.
		if(PocetSpusteni == 0)
		{
			AktualnaObrazovka = 4;
		}
		
		else
		{
			PlayerPrefs.SetInt("PocetSpusteni", PocetSpusteni+1);
		}
		
		Screen.orientation = ScreenOrientation.AutoRotation;
	
	}
	
	void Update()
	{
		// android back button
		if (Input.GetKeyUp(KeyCode.Escape)) 
		{
			// Back from any screen but the main menu returns to the menu, except the unaccepted
			// first-launch EULA, which quits.
			if(AktualnaObrazovka != 1) //0,2,3,4
			{
				if(AktualnaObrazovka == 4 && PocetSpusteni ==0) // exit key
				{
					Application.Quit();
				}
				else
				{
					AktualnaObrazovka = 1; // back to main menu
					Focus.gameObject.SetActive(true);
				}
			}
			else // 1
			{
				Application.Quit();
			}
		}
	}
	
	void OnGUI ()
	{
		if(ZobrazGUI) // ak zobrazujeme normalne GUI
		{
			
			// zobraz odlisne obrazovky podla rotacie start
			if(Screen.width > Screen.height) // landscape
			{
				// Landscape sizes the top and bottom bars from screen height, portrait sizes them
				// from the texture aspect ratio.
				rTop = new Rect(0,0,Screen.width, Screen.height * 0.15f);
				
				float LogoHeight = rTop.height * 0.6f;
				float LogoWidth = LogoHeight / Logo.height * Logo.width;
				
				rLogo = new Rect(Screen.width/2 - LogoWidth/2, rTop.height/2 - LogoHeight/2, LogoWidth, LogoHeight);
				
				float BarHeight = rTop.height;
				
				rBar = new Rect(0,Screen.height - BarHeight,Screen.width, BarHeight);
				
				TlacitkaVelkost = BarHeight * 0.7f;
				
				rScroll = new Rect(0, rTop.height,Screen.width, rBar.y - rTop.height);
				
				rScrollView = new Rect(0,0, Screen.width * 0.9f ,Screen.height * 3);
			}
			else // portrait
			{
				rTop = new Rect(0,0,Screen.width, Top.height * Screen.width / Top.width);
				
				float LogoHeight = rTop.height * 0.6f;
				float LogoWidth = LogoHeight / Logo.height * Logo.width;
				
				rLogo = new Rect(Screen.width/2 - LogoWidth/2, rTop.height/2 - LogoHeight/2, LogoWidth, LogoHeight);
			
				float BarHeight = Bar.height * Screen.width / Bar.width;
			
				rBar = new Rect(0,Screen.height - BarHeight,Screen.width, BarHeight);
				
				TlacitkaVelkost = BarHeight * 0.7f;
				
				rScroll = new Rect(0, rTop.height,Screen.width, rBar.y - rTop.height);
				
				rScrollView = new Rect(0,0, Screen.width * 0.9f ,Screen.height * 3);
			}
			
			if(AktualnaObrazovka == 0) // Galeria
			{
				ZobrazGaleriu();
			}
			
			if(AktualnaObrazovka == 2) // Info
			{
				ZobrazInfo();
			}
			
			if(AktualnaObrazovka == 3) // Help info
			{
				ZobrazHelp();
			}
			
			if(AktualnaObrazovka == 4) // EULA info
			{
				ZobrazEULA();
			}
				
			// nastaly fonty a mierka fontu podla rozliseni
			GUI.skin.font = fBold;
			GUI.skin.label.fontSize = 20 * ZvacsiFont;
			GUI.skin.label.alignment = TextAnchor.MiddleCenter;
			
			// The help screen draws its own full-screen background, so the header and logo are
			// skipped there.
			if(AktualnaObrazovka != 3)
			{
				GUI.DrawTexture(rTop,Top);
			
				GUI.DrawTexture(rLogo,Logo);
			}
			
			
			GUI.DrawTexture(rBar,Bar);
			
			if(AktualnaObrazovka != 4)
			{
				ZobrazMenu();
			}
			else
			{
				// tlacidlo agree
				
				blankStyle.normal.textColor = Color.white;
				blankStyle.fontSize = 30 * ZvacsiFont;
				
				string Popisok = "Accept";
				
				// After the first launch the same bottom-bar button only closes the EULA, so it
				// reads Back.
				if(PocetSpusteni > 0)
				{
					Popisok = "Back";
				}
				
				if(GUI.Button(rBar, Popisok, blankStyle))
				{
					if(PocetSpusteni == 0)
					{
					// ak je prve spustenie precitali si a zmenit na ine spustenie ako 0 spustenie
						PlayerPrefs.SetInt("PocetSpusteni", PocetSpusteni +1);
						// Accepting goes straight into the tutorial; the counter is saved before
						// leaving so the next launch skips the EULA.
						AktualnaObrazovka = 3;
						ResetARKameru();
					}
					else
					{
						AktualnaObrazovka = 1;
						Focus.gameObject.SetActive(true);
					}
					
				}
				
			}
		}
	}

	void OnApplicationPause(bool pauseStatus)
	{
		// Going to background quits the app unless the share chooser was opened by ZdielatFotku;
		// resuming clears that flag.
		if(pauseStatus)
		{
			if(ShareObrazovka == false)
			{
				Application.Quit();
			}
		}
		else
		{
			ShareObrazovka = false;
		}
	}

	void ResetARKameru()
	{
	}
	
	void ZobrazMenu()
	{
		// najprv tlacidla Galerie Spat
		
		Texture[] Tlacitka;
		
		if(AktualnaObrazovka == 0)
		{
			float Size = rTop.height * 0.6f;
			
			Rect RectSpat = new Rect(Screen.width * 0.02f, rTop.height/2 - Size/2, Size, Size);
			
			if(GUI.Button(RectSpat,TlacitkoSpat, blankStyle))
			{
				AktualnaObrazovka = 1;
				Focus.gameObject.SetActive(true);
			}
			
			Tlacitka = TlacitkaObrGaleria;
			
		}
		else
		{
			Tlacitka = TlacitkaObr;
		}
		
		// Buttons are spaced two sizes apart, so total width is (2n - 1) sizes; e.g. 3 buttons of
		// 50 px span 250 px and start 125 px left of centre.
		float Poz = TlacitkaVelkost * Tlacitka.Length * 2 - TlacitkaVelkost;
		
		for(int i = 0 ; i < Tlacitka.Length ; i++)
		{
			Rect TlacitkoRect = new Rect(Screen.width/2 - Poz/2 + TlacitkaVelkost * 2 * i,rBar.y + rBar.height/2 - TlacitkaVelkost/2, TlacitkaVelkost, TlacitkaVelkost);
			
			if(GUI.Button(TlacitkoRect,Tlacitka[i],blankStyle))
			{
				Klik(i);
			}
		}
	}
	
	void ZobrazInfo()
	{
		GUI.skin.font = fBold; // vseobecne vsetko v info fonte bold
		
		GUIStyle NadpisStyle = new GUIStyle();
		
		NadpisStyle.fontSize = 21 * ZvacsiFont;
		NadpisStyle.alignment = TextAnchor.UpperLeft;
		NadpisStyle.normal.textColor = InfoNapisFarba;
		NadpisStyle.active.textColor = InfoNapisFarba;
		NadpisStyle.hover.textColor = InfoNapisFarba;
		NadpisStyle.fixedWidth = Screen.width*0.8f - 1;
		
		GUI.skin.label.fontSize = 16 * ZvacsiFont;
		
		GUI.skin.label.alignment = TextAnchor.UpperLeft;
		
		GUI.skin.verticalScrollbar.normal.background = null; 

		GUI.DrawTexture(new Rect(0,0, Screen.width, Screen.height), InfoPozadie);
		
		GUILayout.BeginArea(new Rect(Screen.width * 0.1f, rTop.height + 10, Screen.width * 0.9f, rBar.y - rTop.height - 20)); //scrollview
		
		scrollPoz = GUILayout.BeginScrollView (scrollPoz, GUILayout.Width (Screen.width * 0.9f)); 
	
		float LayoutSize = Screen.width*0.8f-5;
		
		// nadpis
		GUI.color = Color.black;
		
		GUIStyle HlavnyNadpisStyle = new GUIStyle();
		
		HlavnyNadpisStyle.fontSize = 28 * ZvacsiFont;
		HlavnyNadpisStyle.alignment = TextAnchor.MiddleCenter;
		
		GUILayout.Label ("Meet the SOLVEREN Android",HlavnyNadpisStyle,GUILayout.Width(Screen.width*0.8f)); //nadpis
		
		GUILayout.Space(Screen.height * 0.02f);
		
		// Polozky scroll listu
		
		GUI.skin.font = fNormal;
		
		for(int i = 0 ; i < InfoText.Length ; i++)
		{
			GUI.color = Color.white;
			
			Texture Sipka = InfoSipkaP;
			
			// Only one section is expanded at a time; -1 means none, and tapping the open heading
			// collapses it.
			if(InfoRozkliknute == i)
			{
				Sipka = InfoSipkaD;
			}
			
			// obrazok s sipkou
			
			if(GUILayout.Button(new GUIContent(InfoNapisy[i],Sipka),NadpisStyle))
			{
				if(InfoRozkliknute == i)
				{
					InfoRozkliknute = -1;
				}
				else
				{
					InfoRozkliknute = i;
				}
			}
			
			
			if(InfoRozkliknute == i)
			{
				GUI.color = InfoTextFarba;
				
				// obrazok s textom
				GUIStyle TextPrePocitanie = new GUIStyle();
				
				TextPrePocitanie.font = fNormal;
				TextPrePocitanie.fontSize = 16 * ZvacsiFont;
				TextPrePocitanie.normal.textColor = InfoTextFarba;
				TextPrePocitanie.fixedWidth = LayoutSize;
				TextPrePocitanie.wordWrap =  true;
				
				// The wrapped text height is measured first so the label inside the layout gets
				// its full height instead of one line.
				float TextHeight = TextPrePocitanie.CalcHeight(new GUIContent(InfoText[i]),LayoutSize );
				
				
				GUILayout.Space(Screen.height * 0.02f);
				GUILayout.Label (InfoText[i], TextPrePocitanie,GUILayout.Width (LayoutSize),GUILayout.Height(TextHeight));
				GUILayout.Space(Screen.height * 0.02f);
				
				// obrazok obrazovky akej sa text tyka
				GUI.color = Color.white;
				
				// Section images are shown at a 640:350 aspect ratio, scaled to the layout width.
				GUILayout.Label (InfoObrazky[i],GUILayout.Width (LayoutSize), GUILayout.Height(LayoutSize / 640 * 350));
				
			}
			
			// Separators go only between sections, not after the last one.
			if(i < InfoText.Length - 1)
			{
				GUI.color = Color.white;
				
				GUILayout.Label(InfoCiara, GUILayout.Height(10), GUILayout.Width(Screen.width*0.8f-1)); // ciarka pod sekciou aj nad sekciou
				
			}
		}
		
		GUILayout.EndScrollView();
		
		GUILayout.EndArea();
		
		GUI.color = Color.white; // resetneme farbu na ostatne
		
		// kontrola scrollu
		
		if(Input.touchCount > 0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				// Dragging scrolls by 1.1 times the finger movement; touch y grows upward,
				// matching scroll position growing downward in content.
				scrollPoz.y += Input.GetTouch(0).deltaPosition.y*1.1f;
			}
		}
		
	}
	
	void ZobrazHelp()
	{
		
		GUI.skin.font = fNormal;
		
		GUI.skin.label.fontSize = 17 * ZvacsiFont;
		
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		
		GUI.DrawTexture(new Rect(0,0, Screen.width, Screen.height), HelpBg[HelpKrok]);
		
		Texture TempObr = HelpObr[HelpKrok];
		
		float ObrHeight = Screen.height / 2.5f;
		float ObrWidth = TempObr.width * ObrHeight / TempObr.height;
		
		GUI.DrawTexture(new Rect(Screen.width/2 - ObrWidth/2,Screen.height/2 - ObrHeight,ObrWidth,ObrHeight), TempObr);
		
		
		for(int i = 0 ; i < HelpText.Length ; i++)
		{
			Texture Gul = Gulicka;
			
			if(i == HelpKrok)
			{
				Gul = GulickaZvolene;
			}
			
			// Dots are spaced two widths apart and centred, drawn two dot heights above the bottom
			// bar.
			GUI.DrawTexture(new Rect(Screen.width/2 - Gulicka.width * HelpText.Length + i*Gulicka.width*2,rBar.y - Gulicka.height*2,Gulicka.width,Gulicka.height), Gul);
		}
		
		GUI.Label(new Rect(Screen.width * 0.15f, Screen.height / 2,Screen.width * 0.7f, rBar.y - Screen.height / 2),HelpText[HelpKrok]);
		
		// posledne skonci a osamostatni
		if(HelpKrok == 3 && GUI.Button(new Rect(0,0,Screen.width,Screen.height - rBar.height), string.Empty, blankStyle))
		{
			AktualnaObrazovka = 4;
			PocetSpusteni ++;
			
		}
		
		int Posun = Swipe(); //-1 doprava 1 dolava 0 nic
		
		// A swipe left (-1) moves forward, clamped to the last step; a swipe right moves back,
		// clamped to 0.
		if(Posun == -1 && HelpKrok < (HelpText.Length - 1))
		{
			HelpKrok ++;
		}
		
		if(Posun == 1 && HelpKrok > 0)
		{
			HelpKrok --;
		}
	}
	
	void ZobrazEULA()
	{
		GUI.skin.font = fNormal;
		
		GUIStyle NadpisStyle = new GUIStyle();
		
		NadpisStyle.fontSize = 21 * ZvacsiFont;
		NadpisStyle.alignment = TextAnchor.UpperLeft;
		NadpisStyle.normal.textColor = InfoNapisFarba;
		NadpisStyle.active.textColor = InfoNapisFarba;
		NadpisStyle.hover.textColor = InfoNapisFarba;
		NadpisStyle.fixedWidth = Screen.width*0.8f - 1;
		
		GUI.skin.label.fontSize = 16 * ZvacsiFont;
		
		GUI.skin.label.alignment = TextAnchor.UpperLeft;
		
		
		
		GUI.DrawTexture(new Rect(0,0, Screen.width, Screen.height), InfoPozadie);
		
		GUI.skin.verticalScrollbar.normal.background = null; 

		GUILayout.BeginArea(new Rect(Screen.width * 0.1f, rTop.height + 10, Screen.width * 0.9f, rBar.y - rTop.height - 20)); //scrollview
		
		scrollPoz = GUILayout.BeginScrollView (scrollPoz, GUILayout.Width (Screen.width * 0.9f)); 
	
		GUI.color = InfoTextFarba;
		
		float LayoutSize = Screen.width*0.8f-1;
		
		GUIStyle TextPrePocitanie = new GUIStyle();
		
		TextPrePocitanie.font = fNormal;
		TextPrePocitanie.fontSize = 16 * ZvacsiFont;
		TextPrePocitanie.normal.textColor = InfoTextFarba;
		TextPrePocitanie.fixedWidth = LayoutSize;
		TextPrePocitanie.wordWrap =  true;
		
		float TextHeight = TextPrePocitanie.CalcHeight(new GUIContent(EULA.text),LayoutSize );
		
		GUILayout.Label (EULA.text, TextPrePocitanie,GUILayout.Width (LayoutSize),GUILayout.Height(TextHeight));
		
		GUILayout.EndScrollView();
		
		GUILayout.EndArea();
		
		GUI.color = Color.white; // resetneme farbu na ostatne
		
		// kontrola scrollu
		
	
		if(Input.touchCount > 0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				// Short moves under 3 px reset the fling speed, so a slow drag followed by release
				// does not coast.
				PohybDotyku = Input.GetTouch(0).deltaPosition.y;
				scrollPoz.y += Input.GetTouch(0).deltaPosition.y*1.1f;
				
				// ak je to kratky pohyb nedame jeho silu do celkovej sily ak je pohyb ine ueberieme celkovu silu scrollu preo otvorime nove dodane silu scroll tohoto posunu
				if(Mathf.Abs(Input.GetTouch(0).deltaPosition.y) < 3)
				{
					RychlostScrollovania = 0;
				}
				else
				{
					// Each faster move adds 8 times its delta, so the fling speed builds over a
					// quick drag.
					RychlostScrollovania += Input.GetTouch(0).deltaPosition.y * 8;
				}
				
			}
			
			if(Input.GetTouch(0).phase == TouchPhase.Stationary)
			{
				RychlostScrollovania = 0;
			}
			
		}
		else
		{
			// After release the list coasts and slows down, either way alike; friction is 80% of
			// the speed, and 300 per second below a speed of 300.
			if(Mathf.Abs(RychlostScrollovania) > 0)
			{
				scrollPoz.y += RychlostScrollovania * Time.deltaTime;
				
				float SilaTrenia = Mathf.Abs(RychlostScrollovania) * 0.8f;
				
				if(Mathf.Abs(RychlostScrollovania) < 300)
				{
					SilaTrenia = 300;
				}
				
				if(RychlostScrollovania > 0)
				{
					RychlostScrollovania -= SilaTrenia * Time.deltaTime;
				}
				else
				{
					RychlostScrollovania += SilaTrenia * Time.deltaTime;
				}
				
				// vynulujeme zvysnu rychlost ak je mensia ako 10 pixelov za sekundu
				if(Mathf.Abs(RychlostScrollovania) < 10)
				{
					RychlostScrollovania = 0;
				}
				
			}
		}
	}
	
	void ZobrazGaleriu()
	{
		GUI.skin.font = fNormal;
		
		GUI.skin.label.fontSize = 16 * ZvacsiFont;
		
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		
		GUI.DrawTexture(new Rect(0,0, Screen.width, Screen.height), GaleriaPozadie);
		
		// Screenshoty is filled by NacitatScreenshoty, which runs when the gallery opens, before
		// this is drawn.
		if(Screenshoty.Length == 0)
		{
			GUI.Label(new Rect(0,0,Screen.width, Screen.height),"No screenshots");
		}
		else
		{
			if(AktualnyScreenshotTextura != null)
			{
				
				float ScreenHeight = rBar.y - rTop.height;
				float ScreenWidth = AktualnyScreenshotTextura.width * ScreenHeight / AktualnyScreenshotTextura.height;
				
				
				// Portrait shots fit the height between the bars; landscape shots fit the screen
				// width instead.
				if(AktualnyScreenshotTextura.height < AktualnyScreenshotTextura.width)
				{
					ScreenWidth = Screen.width;
					ScreenHeight = AktualnyScreenshotTextura.height * ScreenWidth / AktualnyScreenshotTextura.width;
				}
				
				GUI.DrawTexture(new Rect(Screen.width/2 - ScreenWidth/2,Screen.height/2 - ScreenHeight/2,ScreenWidth,ScreenHeight),AktualnyScreenshotTextura);
				
			}
			
			GUI.skin.label.alignment = TextAnchor.LowerCenter;
			
			GUI.Label(new Rect(0,0,Screen.width, rBar.y - 10),(AktualnyScreenShot + 1).ToString() + " / " + Screenshoty.Length.ToString());
		}
		
		// swipe
		int Posun = Swipe(); //-1 doprava 1 dolava 0 nic
		
		// Swiping reloads the texture asynchronously; until it loads the image area stays empty
		// and the gallery buttons do nothing.
		if(Posun == -1 && AktualnyScreenShot < Screenshoty.Length - 1)
		{
			AktualnyScreenShot ++;
			StartCoroutine("NacitajScreenshot");
		}
		
		if(Posun == 1 && AktualnyScreenShot > 0)
		{
			AktualnyScreenShot --;
			StartCoroutine("NacitajScreenshot");
		}
		
		
	}
	
	/// <summary>
	/// Opens the gallery and lists the PNGs in persistentDataPath by name, starting on the newest
	/// shot, whose counter is the highest.
	/// </summary>
	void NacitatScreenshoty()
	{
		AktualnaObrazovka = 0;
		
		Destroy(AktualnyScreenshotTextura); // uvolnime predchadzajucu texturu
		AktualnyScreenshotTextura = null;
		
		// nacitame subor screenshotov podla zlozky v asset
		DirectoryInfo Subor = new DirectoryInfo(Application.persistentDataPath);
		
		Screenshoty = Subor.GetFiles("*.png");
		System.Array.Sort(Screenshoty, (a, b) => string.CompareOrdinal(a.Name, b.Name)); // podla mena, v ktorom je poradove cislo
		
		AktualnyScreenShot = Screenshoty.Length -1; // aktualny sa najprv nacita najnovsi screenshot
		
		// korutina nacitatinterneho screenshotu na disk
		if(Screenshoty.Length > 0)
		{
			StartCoroutine("NacitajScreenshot");
		}
	}
	
	IEnumerator NacitajScreenshot()
	{
		Destroy(AktualnyScreenshotTextura); // uvolnime predchadzajucu texturu
		AktualnyScreenshotTextura = null;
		
		WWW SubornaTexturu = new WWW("file://" + Screenshoty[AktualnyScreenShot].FullName);
       
		// Pockame kym sa nacita textura
		yield return SubornaTexturu;
       
		//Nacitame texturu na screen 1px 1px je len placeholder preto to zmazame v dalsom instrukci
       
		AktualnyScreenshotTextura = new Texture2D(1,1);
       
		//Do textury nacitame aktualny screenshot
       
		SubornaTexturu.LoadImageIntoTexture(AktualnyScreenshotTextura);
		
		SubornaTexturu.Dispose();
	
	}
	
	void ZdielatFotku()
	{
		// zapnem osetrenie pausnutia androidu lebo je to share obrazovka
		ShareObrazovka = true;
		
		AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		
		AndroidJavaObject act = jo.GetStatic<AndroidJavaObject>("currentActivity");

		AndroidJavaObject share = new AndroidJavaObject("android.content.Intent");
		
		share.Call<AndroidJavaObject>("setAction", "android.intent.action.SEND");
		
		AndroidJavaClass uriClass = new AndroidJavaClass ("android.net.Uri");

		share.Call<AndroidJavaObject>("putExtra", "android.intent.extra.STREAM",uriClass.CallStatic<AndroidJavaObject>("parse","file://"+Screenshoty[AktualnyScreenShot].FullName));
		
		share.Call<AndroidJavaObject>("setType", "image/*");

		AndroidJavaObject intent = share.CallStatic<AndroidJavaObject>("createChooser", share, "Share");

		act.Call("startActivity", intent);
	}
	
	void Klik(int Cislo)
	{
		// ak sme v galerii
		if(AktualnaObrazovka == 0)
		{
			// ak nemame ziadny screenshot nebudeme stlacat nic
			if(AktualnyScreenshotTextura != null)
			{
				// Galeria
				switch(Cislo)
				{
					// Buttons act only once a screenshot texture has loaded, so a shot is always
					// selected.
					case 0: // delit fotku
						ZdielatFotku();
						
					break;
					
					case 1: // mazanie fotky
						File.Delete(Screenshoty[AktualnyScreenShot].FullName);
						// Re-listing after the delete keeps the index within the shorter list and
						// shows the newest remaining shot.
						NacitatScreenshoty();
					break;
				}
			}
		}
		else
		{
			int PoslednaObr = AktualnaObrazovka;
			
			// Outside the gallery the button index is used directly as the screen number, so the
			// button order in TlacitkaObr must match the screen numbers.
			AktualnaObrazovka = Cislo;
			
			// The focus object is active only on the main menu (screen 1).
			Focus.gameObject.SetActive(Cislo == 1); // automaticky sa vypne ak nie ste na obrazovke AR kamery
			
			scrollPoz = Vector2.zero; // vynulujeme pozicu keby sme tam boli predtym
			
			InfoRozkliknute = -1; // vynulujeme rozklikutie info
			
			HelpKrok = 0; // na obrayovke info vynulujeme Info krok a dame na zaciatok
			
			if(PoslednaObr != 0 && AktualnaObrazovka == 0) //Galeria
			{
				
				NacitatScreenshoty();
				
			}
			
			// Pressing the main-menu button while already on the main menu takes a screenshot,
			// only when the focus texture is hidden.
			if(PoslednaObr == 1 && AktualnaObrazovka == 1)
			{
				if(Focus.guiTexture.enabled == false)
				{
					screen.UrobScreen();
				}
			}
		}
	}
	
	/// <summary>
	/// Returns 1 for a rightward drag and -1 for a leftward one, at most once per touch; BolPosun
	/// blocks repeats until the finger lifts.
	/// </summary>
	int Swipe()
	{
		int silaposunu = 0; // ak je 1 - dolava, ak je -1 doprava
		
		if(Input.touchCount > 0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				// Touches in the top and bottom 15% of the screen are ignored so bar buttons and
				// dots do not trigger a swipe.
				if(Input.GetTouch(0).position.y < Screen.height*0.85) // nie je tam tlačidlo strankovania
				{
					if(Input.GetTouch(0).position.y > Screen.height*0.15) // nie je tam tlačidlo na gulicky (strankovanie)
					{
						if(BolPosun == false)
						{
							float posun = (Input.GetTouch(0).deltaPosition.x / Input.GetTouch(0).deltaTime);
							
							// swipe dolava
							if(posun > 0)
							{
								silaposunu = 1;
								BolPosun = true; // proste to spravime a snimame input kedze nechceme vidiet lajn ktory je rychlost
							}
							
							// swipe doprava
							if(posun < 0)
							{
								silaposunu = -1;
								BolPosun = true; // proste to spravime a snimame input kedze nechceme vidiet lajn ktory je rychlost
							}
						}
					}
				}
			}
			
			if(Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				BolPosun = false;
			}
		}
		
		return silaposunu;
	}
	
	bool BolPosun = false;
	
	
	/// <summary>
	/// Called through BroadcastMessage from ScreenshotSkript to hide the GUI so it is not in the
	/// captured image.
	/// </summary>
	void ZobrazitGUI(bool Zobraz)
	{
		ZobrazGUI = Zobraz;
	}
	
	void OtvorGaleriu()
	{
		AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		
		AndroidJavaObject act = jo.GetStatic<AndroidJavaObject>("currentActivity");

		AndroidJavaObject intent = new AndroidJavaObject ("android.content.Intent");
		
		intent.Call<AndroidJavaObject>("setAction", "android.intent.action.VIEW");
		
		intent.Call<AndroidJavaObject>("setType", "image/*");

		act.Call("startActivity", intent);
	}
	
	void onKeyUp(string kcode)
	{
		// Receives key codes as strings; "27" on the main menu takes a screenshot.
		if(kcode == "27") // back button to take photo
		{
		
			if(AktualnaObrazovka == 1)
			{
				if(Focus.guiTexture.enabled == false)
				{
					screen.UrobScreen();
				}
			}
		}
	}
	
}
