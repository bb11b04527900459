// The host's part, played by a console program: builds the scene as Unity would load it, turns
// each command from standard input into the frames' touches and keys, and prints what the device
// was asked to do and what the last frame drew.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Drives the scene from a console. PostavScenu resets the engine on a data folder and builds two
/// game objects: the focus object, and the object carrying the audio source and both scripts.
/// Textures and sounds get names so that drawn lines identify them. Vykonaj turns one command into
/// frames of input through Dotyk or Motor.Snimka, then runs one more frame. It reports the device
/// requests collected since the last report and everything that last frame drew. Main prints the
/// first frame, then one report per input line until the app quits or input ends.
/// </summary>
public static class Hostitel
{
	/// <summary>
	/// Returned for an unknown or empty command, for an unparsable number and for a missing
	/// argument.
	/// </summary>
	const string Prikazy = "Commands: tap X Y, swipe left|right, drag DY, back, send METHOD [ARG], pause, resume, wait SECONDS, rotate";
	
	public static GameObject Hlavny;
	/// <summary>
	/// Kept so callers can switch its GUITexture on or read activeSelf; the GUI script gets its
	/// transform.
	/// </summary>
	public static GameObject FocusObjekt;
	
	public static void Main(string[] args)
	{
		PostavScenu(args.Length > 0 ? args[0] : "data");
		// Zero wait frames plus the closing frame, so the first screen is printed before any
		// input.
		Console.WriteLine(Vykonaj("wait 0"));
		string riadok;
		// Ukoncene is checked before reading, so the report of the command that quit is still
		// printed.
		while(!Motor.Ukoncene && (riadok = Console.ReadLine()) != null)
		{
			Console.WriteLine(Vykonaj(riadok));
		}
	}
	
	static Texture2D Textura(string meno, int sirka, int vyska)
	{
		Texture2D textura = new Texture2D(sirka, vyska);
		textura.name = meno;
		return textura;
	}
	
	static Texture[] Textury(string meno, int pocet, int sirka, int vyska)
	{
		// Suffixes run from 1 to pocet, so ("HelpBg", 4) names HelpBg1 to HelpBg4.
		return Enumerable.Range(1, pocet).Select(i => Textura(meno + i, sirka, vyska)).ToArray();
	}
	
	/// <summary>
	/// A fresh engine on the data folder, with the screen at 480 x 800, 160 dpi, and the scene.
	/// </summary>
	public static void PostavScenu(string priecinok)
	{
		// Clears every object, coroutine and input and reloads PlayerPrefs, so it must come before
		// the objects are created.
		Motor.Spusti(priecinok);
		Screen.width = 480;
		Screen.height = 800;
		Screen.dpi = 160;
		
		FocusObjekt = new GameObject("Focus");
		FocusObjekt.AddComponent<GUITexture>().enabled = false;
		
		Hlavny = new GameObject("GUI");
		Hlavny.AddComponent<AudioSource>();
		
		// Motor calls Start, Update and OnGUI in component order, so ScreenshotSkript runs before
		// GUISkript in each frame.
		ScreenshotSkript screen = Hlavny.AddComponent<ScreenshotSkript>();
		screen.cvaknutie = new AudioClip();
		screen.cvaknutie.name = "cvaknutie";
		screen.cvaknutieefekt = Textura("Blesk", 64, 64);
		
		GUISkript gui = Hlavny.AddComponent<GUISkript>();
		gui.Top = Textura("Top", 480, 96);
		gui.Bar = Textura("Bar", 480, 100);
		gui.Logo = Textura("Logo", 300, 100);
		gui.TlacitkaObr = new Texture[] { Textura("Galeria", 128, 128), Textura("Kamera", 128, 128), Textura("Info", 128, 128), Textura("Pomoc", 128, 128) };
		gui.TlacitkaObrGaleria = new Texture[] { Textura("Zdielat", 128, 128), Textura("Zmazat", 128, 128) };
		gui.TlacitkaTxt = new string[] { "Gallery", "Camera", "Info", "Help" };
		gui.TlacitkoSpat = Textura("Spat", 64, 64);
		gui.fBold = new Font();
		gui.fBold.name = "Bold";
		gui.fNormal = new Font();
		gui.fNormal.name = "Normal";
		gui.InfoNapisy = new string[] { "Camera", "Gallery", "Sharing" };
		gui.InfoText = new string[]
		{
			"Tap the camera button or press the camera key to take a screenshot.",
			"Swipe left and right to browse your screenshots.",
			"Share a screenshot with the share button, or delete it."
		};
		gui.InfoObrazky = Textury("InfoObrazok", 3, 640, 350);
		gui.InfoPozadie = Textura("InfoPozadie", 480, 800);
		gui.InfoNapisFarba = new Color(0.1f, 0.3f, 0.6f);
		gui.InfoTextFarba = Color.black;
		gui.InfoCiara = Textura("Ciara", 400, 4);
		gui.InfoSipkaP = Textura("SipkaP", 32, 32);
		gui.InfoSipkaD = Textura("SipkaD", 32, 32);
		gui.HelpText = new string[] { "Point the camera.", "Take a screenshot.", "Browse the gallery.", "Share it. Tap to finish." };
		gui.HelpObr = Textury("HelpObr", 4, 300, 400);
		gui.HelpBg = Textury("HelpBg", 4, 480, 800);
		gui.Gulicka = Textura("Gulicka", 16, 16);
		gui.GulickaZvolene = Textura("GulickaZvolena", 16, 16);
		gui.Focus = FocusObjekt.transform;
		gui.GaleriaPozadie = Textura("GaleriaPozadie", 480, 800);
		gui.screen = screen;
		// Read from beside the executable, not from the data folder.
		gui.EULA = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "EULA.txt")));
	}
	
	// jedna snimka s dotykom; y je od hornej hrany ako pri prikazoch, Unity ho dostane zdola
	public static void Dotyk(TouchPhase faza, float x, float y, float dx, float dy)
	{
		Touch dotyk = new Touch();
		dotyk.phase = faza;
		// Motor converts this back to a top-origin point when it checks buttons.
		dotyk.position = new Vector2(x, Screen.height - y);
		dotyk.deltaPosition = new Vector2(dx, dy);
		dotyk.deltaTime = Time.deltaTime;
		Input.dotyk = dotyk;
		Motor.Snimka();
	}
	
	/// <summary>
	/// Runs one command's frames and one frame after them, and returns what the device was asked
	/// to do and what that last frame drew.
	/// </summary>
	public static string Vykonaj(string riadok)
	{
		string[] casti = riadok.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float stredX = Screen.width / 2f;
		float stredY = Screen.height / 2f;
		try
		{
			switch(casti.Length > 0 ? casti[0] : string.Empty)
			{
				case "tap":
					// A lone Ended frame with no Moved before it is what Motor accepts as a tap.
					Dotyk(TouchPhase.Ended, float.Parse(casti[1]), float.Parse(casti[2]), 0, 0);
				break;
				
				case "swipe" when casti.Length > 1 && (casti[1] == "left" || casti[1] == "right"):
					// For left, posun is -240 on a 480-wide screen, so the finger goes from x 360
					// to 120 with a delta of -240. The Moved frame means the Ended frame is not a
					// tap.
					float posun = casti[1] == "left" ? -stredX : stredX;
					Dotyk(TouchPhase.Began, stredX - posun / 2, stredY, 0, 0);
					Dotyk(TouchPhase.Moved, stredX + posun / 2, stredY, posun, 0);
					Dotyk(TouchPhase.Ended, stredX + posun / 2, stredY, 0, 0);
				break;
				
				case "drag":
					float dy = float.Parse(casti[1]);
					// One step per 20 pixels, at least one: drag 40 gives two Moved frames of 20
					// each. Even drag 0 has a Moved frame, so it never taps.
					int kroky = Math.Max(1, (int)Math.Ceiling(Math.Abs(dy) / 20));
					Dotyk(TouchPhase.Began, stredX, stredY, 0, 0);
					for(int i = 1 ; i <= kroky ; i++)
					{
						Dotyk(TouchPhase.Moved, stredX, stredY - dy * i / kroky, 0, dy / kroky);
					}
					Dotyk(TouchPhase.Ended, stredX, stredY - dy, 0, 0);
				break;
				
				case "back":
					Input.klavesa = KeyCode.Escape;
					Motor.Snimka();
				break;
				
				case "send":
					// The optional argument is passed as a string.
					Hlavny.SendMessage(casti[1], casti.Length > 2 ? casti[2] : null);
				break;
				
				case "pause":
				case "resume":
					Hlavny.SendMessage("OnApplicationPause", casti[0] == "pause");
				break;
				
				case "wait":
					// 30 frames per second: wait 1 runs 30 frames, and wait 0 or a negative value
					// runs none.
					for(int i = Mathf.RoundToInt(float.Parse(casti[1]) * 30) ; i > 0 ; i--)
					{
						Motor.Snimka();
					}
				break;
				
				// Only the sizes swap; the next frame lays out for them.
				case "rotate":
					int sirka = Screen.width;
					Screen.width = Screen.height;
					Screen.height = sirka;
				break;
				
				default:
					return Prikazy;
			}
		}
		catch(Exception e) when (e is FormatException || e is IndexOutOfRangeException)
		{
			// Arguments are parsed before any frame runs, so a bad command runs no frame.
			return Prikazy;
		}
		
		// Vykreslene is cleared at the start of each frame, so only this frame's drawing is
		// reported. Device lines cover all of the command's frames and are cleared here.
		Motor.Snimka();
		string vystup = string.Join(Environment.NewLine, Motor.Zariadenie.Select(z => "* " + z).Concat(Motor.Vykreslene));
		Motor.Zariadenie.Clear();
		return vystup;
	}
}
