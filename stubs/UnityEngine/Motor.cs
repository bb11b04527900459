// Stand-in for the Unity engine's player loop and the phone it runs on: it renders nothing.
// The host builds objects, sets the screen and one frame's input, runs frames and reads what
// was drawn and what the device was asked to do.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StbImageWriteSharp;

namespace UnityEngine
{
	public static class Motor
	{
		public static readonly List<string> Vykreslene = new List<string>(); // co nakreslila posledna snimka
		public static readonly List<string> Zariadenie = new List<string>(); // zvuky, toasty, aktivity, koniec
		public static bool Ukoncene;
		public static readonly HashSet<Texture2D> Textury = new HashSet<Texture2D>(); // textury, ktore nikto nezmazal
		
		internal static readonly List<GameObject> Objekty = new List<GameObject>();
		static readonly List<Korutina> Korutiny = new List<Korutina>();
		internal static int CisloSnimky;
		static bool Pohyb; // dotyk sa od zaciatku pohol, takze nie je klepnutie
		
		class Korutina
		{
			public IEnumerator Telo;
			public float Koniec;
			public int Snimka;
		}
		
		/// <summary>
		/// A fresh engine on the given data folder, with PlayerPrefs read from it.
		/// </summary>
		public static void Spusti(string priecinok)
		{
			Objekty.Clear();
			Korutiny.Clear();
			Vykreslene.Clear();
			Zariadenie.Clear();
			Textury.Clear();
			Ukoncene = false;
			CisloSnimky = 0;
			Pohyb = false;
			Input.dotyk = null;
			Input.klavesa = KeyCode.None;
			GUI.skin = new GUISkin();
			GUI.color = Color.white;
			Directory.CreateDirectory(priecinok);
			Application.persistentDataPath = Path.GetFullPath(priecinok);
			PlayerPrefs.Nacitaj();
		}
		
		/// <summary>
		/// One frame: Start and Update, then coroutines, then OnGUI, then the screenshot; the
		/// frame's input is used up.
		/// </summary>
		public static void Snimka()
		{
			CisloSnimky++;
			Vykreslene.Clear();
			
			// tlacidla reaguju na dotyk, ktory skoncil bez pohybu
			Touch? d = Input.dotyk;
			GUI.klep = null;
			if(d.HasValue && d.Value.phase == TouchPhase.Ended && !Pohyb)
			{
				GUI.klep = new Vector2(d.Value.position.x, Screen.height - d.Value.position.y);
			}
			Pohyb = d.HasValue && (d.Value.phase == TouchPhase.Moved || Pohyb && d.Value.phase != TouchPhase.Ended);
			
			List<MonoBehaviour> skripty = Objekty.Where(o => o.activeSelf).SelectMany(o => o.komponenty.OfType<MonoBehaviour>()).Where(s => s.enabled).ToList();
			
			foreach(MonoBehaviour s in skripty)
			{
				if(!s.spusteny)
				{
					s.spusteny = true;
					s.Volaj("Start");
				}
				s.Volaj("Update");
			}
			
			foreach(Korutina k in Korutiny.ToArray())
			{
				if(k.Snimka < CisloSnimky && Time.time >= k.Koniec)
				{
					Krok(k);
				}
			}
			
			foreach(MonoBehaviour s in skripty)
			{
				s.Volaj("OnGUI");
			}
			
			if(Application.screenshot != null)
			{
				using(FileStream f = File.Create(Path.Combine(Application.persistentDataPath, Application.screenshot)))
				{
					new ImageWriter().WritePng(new byte[Screen.width * Screen.height * 3], Screen.width, Screen.height, ColorComponents.RedGreenBlue, f);
				}
				Application.screenshot = null;
			}
			
			Input.dotyk = null;
			Input.klavesa = KeyCode.None;
		}
		
		internal static void SpustiKorutinu(IEnumerator telo)
		{
			Korutina k = new Korutina();
			k.Telo = telo;
			Korutiny.Add(k);
			Krok(k);
		}
		
		// korutina bezi po dalsi yield; WaitForSeconds caka herny cas, ostatne do dalsej snimky
		static void Krok(Korutina k)
		{
			if(!k.Telo.MoveNext())
			{
				Korutiny.Remove(k);
				return;
			}
			WaitForSeconds cakanie = k.Telo.Current as WaitForSeconds;
			k.Koniec = cakanie != null ? Time.time + cakanie.sekundy : 0;
			k.Snimka = CisloSnimky;
		}
	}
	
	public static class Time
	{
		public static float deltaTime { get { return 1f / 30; } }
		public static float time { get { return Motor.CisloSnimky / 30f; } }
	}
	
	public static class Mathf
	{
		public static int RoundToInt(float f) { return (int)System.Math.Round(f); }
		public static float Abs(float f) { return System.Math.Abs(f); }
	}
	
	public enum KeyCode { None, Escape }
	
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	
	public enum ScreenOrientation { AutoRotation }
	
	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position; // od laveho dolneho rohu, ako v Unity
		public Vector2 deltaPosition;
		public float deltaTime;
	}
	
	public static class Input
	{
		public static Touch? dotyk; // dotyk tejto snimky, nastavi hostitel
		public static KeyCode klavesa; // klavesa pustena v tejto snimke
		
		public static int touchCount { get { return dotyk.HasValue ? 1 : 0; } }
		public static Touch GetTouch(int index) { return dotyk.Value; }
		public static bool GetKeyUp(KeyCode kod) { return kod != KeyCode.None && kod == klavesa; }
	}
	
	public static class Screen
	{
		public static int width;
		public static int height;
		public static float dpi;
		public static ScreenOrientation orientation;
	}
	
	public static class Application
	{
		public static string persistentDataPath;
		internal static string screenshot;
		
		public static void Quit()
		{
			Motor.Zariadenie.Add("quit");
			Motor.Ukoncene = true;
		}
		
		// zapise sa na konci snimky
		public static void CaptureScreenshot(string nazov) { screenshot = nazov; }
	}
	
	/// <summary>
	/// Ints kept in a plain text file in the data folder, one "key=value" a line.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> Hodnoty = new Dictionary<string, int>();
		
		static string Subor { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }
		
		internal static void Nacitaj()
		{
			Hodnoty.Clear();
			if(File.Exists(Subor))
			{
				foreach(string riadok in File.ReadAllLines(Subor))
				{
					string[] casti = riadok.Split('=');
					Hodnoty[casti[0]] = int.Parse(casti[1]);
				}
			}
		}
		
		public static int GetInt(string kluc, int predvolena)
		{
			int hodnota;
			return Hodnoty.TryGetValue(kluc, out hodnota) ? hodnota : predvolena;
		}
		
		public static void SetInt(string kluc, int hodnota)
		{
			Hodnoty[kluc] = hodnota;
			File.WriteAllLines(Subor, Hodnoty.Select(p => p.Key + "=" + p.Value));
		}
	}
}
