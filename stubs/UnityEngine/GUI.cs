// Stand-in for Unity's IMGUI: nothing is rendered; each call adds a line to the frame's list of
// what was drawn (kind, texture or text, rect in screen pixels from the top left), and buttons
// fire on this frame's tap.

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
	}
	
	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		
		internal bool Contains(Vector2 bod) { return bod.x >= x && bod.x < x + width && bod.y >= y && bod.y < y + height; }
	}
	
	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color black { get { return new Color(0, 0, 0); } }
	}
	
	public enum TextAnchor { UpperLeft, MiddleCenter, LowerCenter }
	
	public class GUIContent
	{
		public string text;
		public Texture image;
		public GUIContent(string text) { this.text = text; }
		public GUIContent(string text, Texture image) { this.text = text; this.image = image; }
		public GUIContent(Texture image) { this.image = image; }
	}
	
	public class GUIStyleState
	{
		public Color textColor;
		public Texture2D background;
	}
	
	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState(), active = new GUIStyleState(), hover = new GUIStyleState();
		public TextAnchor alignment;
		public Font font;
		public int fontSize; // 0: predvolena velkost pisma
		public float fixedWidth;
		public bool wordWrap;
		
		/// <summary>
		/// Estimates the text's height: a line is 1.2 font sizes high and a character half a font
		/// size wide; wrapped text breaks at the width.
		/// </summary>
		public float CalcHeight(GUIContent obsah, float sirka)
		{
			float velkost = fontSize > 0 ? fontSize : 14;
			int riadky = 0;
			foreach(string odsek in (obsah.text ?? "").Split('\n'))
			{
				riadky += wordWrap ? System.Math.Max(1, (int)System.Math.Ceiling(odsek.Length * velkost * 0.5f / sirka)) : 1;
			}
			return riadky * velkost * 1.2f;
		}
	}
	
	public class GUISkin
	{
		public Font font;
		public GUIStyle label = new GUIStyle();
		public GUIStyle verticalScrollbar = new GUIStyle();
	}
	
	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		public static Color color;
		internal static Vector2? klep; // klepnutie tejto snimky, kym ho nepouzije tlacidlo
		
		public static void DrawTexture(Rect rect, Texture textura) { Kresli("DrawTexture", new GUIContent(textura), rect, rect); }
		public static void Label(Rect rect, string text) { Kresli("Label", new GUIContent(text), rect, rect); }
		public static bool Button(Rect rect, string text, GUIStyle styl) { return Kresli("Button", new GUIContent(text), rect, rect); }
		public static bool Button(Rect rect, Texture textura, GUIStyle styl) { return Kresli("Button", new GUIContent(textura), rect, rect); }
		
		// zapise polozku; tlacidlo vrati true, ak klepnutie padlo do neho aj do viditelnej oblasti
		internal static bool Kresli(string druh, GUIContent obsah, Rect rect, Rect oblast)
		{
			string popis = druh;
			if(obsah.image != null)
			{
				popis += " " + obsah.image.name;
			}
			if(obsah.text != null)
			{
				string text = obsah.text.Replace('\n', ' ');
				popis += " \"" + (text.Length > 40 ? text.Substring(0, 40) + "..." : text) + "\"";
			}
			Motor.Vykreslene.Add(popis + " " + Mathf.RoundToInt(rect.x) + "," + Mathf.RoundToInt(rect.y) + " " + Mathf.RoundToInt(rect.width) + "x" + Mathf.RoundToInt(rect.height));
			
			if(druh != "Button" || !klep.HasValue || !rect.Contains(klep.Value) || !oblast.Contains(klep.Value))
			{
				return false;
			}
			klep = null;
			return true;
		}
	}
	
	public class GUILayoutOption
	{
		internal float? sirka, vyska;
	}
	
	/// <summary>
	/// Stacks items down the area given to BeginArea, shifted up by the scroll position.
	/// </summary>
	public static class GUILayout
	{
		static Rect Oblast;
		static float DalsieY;
		
		public static GUILayoutOption Width(float sirka) { return new GUILayoutOption { sirka = sirka }; }
		public static GUILayoutOption Height(float vyska) { return new GUILayoutOption { vyska = vyska }; }
		
		public static void BeginArea(Rect oblast)
		{
			Oblast = oblast;
			DalsieY = oblast.y;
		}
		
		public static void EndArea() { }
		
		public static Vector2 BeginScrollView(Vector2 pozicia, params GUILayoutOption[] moznosti)
		{
			pozicia.y = System.Math.Max(pozicia.y, 0);
			DalsieY -= pozicia.y;
			return pozicia;
		}
		
		public static void EndScrollView() { }
		
		public static void Space(float vyska) { DalsieY += vyska; }
		
		public static void Label(string text, GUIStyle styl, params GUILayoutOption[] moznosti) { Polozka("Label", new GUIContent(text), styl, moznosti); }
		public static void Label(Texture textura, params GUILayoutOption[] moznosti) { Polozka("Label", new GUIContent(textura), GUI.skin.label, moznosti); }
		public static bool Button(GUIContent obsah, GUIStyle styl, params GUILayoutOption[] moznosti) { return Polozka("Button", obsah, styl, moznosti); }
		
		static bool Polozka(string druh, GUIContent obsah, GUIStyle styl, GUILayoutOption[] moznosti)
		{
			float sirka = styl.fixedWidth > 0 ? styl.fixedWidth : Oblast.width;
			float? vyska = null;
			foreach(GUILayoutOption m in moznosti)
			{
				sirka = m.sirka ?? sirka;
				vyska = m.vyska ?? vyska;
			}
			Rect rect = new Rect(Oblast.x, DalsieY, sirka, vyska ?? styl.CalcHeight(obsah, sirka));
			DalsieY += rect.height;
			return GUI.Kresli(druh, obsah, rect, Oblast);
		}
	}
}
