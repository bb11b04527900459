/*
 * Runs the example's real scripts through Hostitel commands and checks the printed lines of the
 * last frame: kind, texture or text, then "x,y wxh". It also checks the device lines marked "*",
 * PlayerPrefs.txt and the PNGs in a temporary data folder. Each test builds a fresh scene on its
 * own folder. Helpers read only the last output, so an item must appear in the last frame before
 * Rect or Klepni can find it. Parallel runs are off because the engine, screen, input and GUI are
 * static state.
 */
using System;
using System.Buffers.Binary;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each job as a user runs it in the example: a fresh engine and data folder a test, the real
/// scripts in the example's scene, and every test starts on the licence of a first start.
/// </summary>
public class PraceTesty : IDisposable
{
	static readonly string[] Menu = { "Galeria", "Kamera", "Info", "Pomoc" };
	
	/// <summary>
	/// A new folder for each test instance, removed in Dispose together with its screenshots,
	/// Pictures and PlayerPrefs.
	/// </summary>
	readonly string Priecinok = Path.Combine(Path.GetTempPath(), "gui-" + Guid.NewGuid().ToString("N"));
	
	string Vystup;
	
	public PraceTesty()
	{
		Spusti();
	}
	
	public void Dispose()
	{
		Directory.Delete(Priecinok, true);
	}
	
	/// <summary>
	/// Rebuilds the scene on the same folder, so saved prefs and screenshots survive like a restart
	/// of the app.
	/// </summary>
	void Spusti()
	{
		Hostitel.PostavScenu(Priecinok);
		V("wait 0");
	}
	
	string V(string prikaz)
	{
		return Vystup = Hostitel.Vykonaj(prikaz);
	}
	
	int[] Rect(string polozka)
	{
		// Takes the first line that starts with polozka. The rect is the last pair on that line,
		// and negative positions match items scrolled above the top. "Button \"Accept\" 0,700
		// 480x100" gives [0, 700, 480, 100].
		Match m = Regex.Match(Vystup, "^" + Regex.Escape(polozka) + @".* (-?\d+),(-?\d+) (\d+)x(\d+)$", RegexOptions.Multiline);
		Assert.True(m.Success, polozka + " not drawn in:\n" + Vystup);
		return Enumerable.Range(1, 4).Select(i => int.Parse(m.Groups[i].Value)).ToArray();
	}
	
	// klepne na stred polozky z poslednej snimky
	string Klepni(string polozka)
	{
		int[] r = Rect(polozka);
		// Integer centre: the Accept rect above becomes "tap 240 750".
		return V("tap " + (r[0] + r[2] / 2) + " " + (r[1] + r[3] / 2));
	}
	
	string[] Tlacidla()
	{
		// The second word of each button line: a texture name, or the quoted first word of a text
		// button.
		return Motor.Vykreslene.Where(l => l.StartsWith("Button ")).Select(l => l.Split(' ')[1]).ToArray();
	}
	
	void JeMenu()
	{
		Assert.Equal(Menu, Tlacidla());
		Assert.Equal(7, Motor.Vykreslene.Count); // Top, Logo, Bar a styri tlacidla
	}
	
	void DoMenu()
	{
		// A first start shows the licence; Accept opens the guide, and back leaves it for the
		// menu.
		Klepni("Button \"Accept\"");
		V("back");
		JeMenu();
	}
	
	void Odfot()
	{
		// The key message that takes a screenshot. Thirty frames let the save finish and the
		// gallery open on the new shot, and back returns to the menu.
		V("send onKeyUp 27");
		V("wait 1");
		V("back");
	}
	
	void JeSnimka(int cislo, int pocet)
	{
		// Loaded pictures are named after their file, so this shows which shot is displayed and
		// its position in the count.
		Assert.Contains("DrawTexture " + Path.GetFileName(Subor(cislo)), Vystup);
		Assert.Contains("Label \"" + cislo + " / " + pocet + "\"", Vystup);
	}
	
	string Subor(int cislo)
	{
		// Five-digit numbering, so shot 1 is SolverenAR_00001.png.
		return Path.Combine(Priecinok, "SolverenAR_" + cislo.ToString("00000") + ".png");
	}
	
	[Fact]
	public void PrvyStartUkazeLicenciuBackKonciAcceptOtvoriNavod()
	{
		Assert.Contains("Label \"END USER LICENCE AGREEMENT", Vystup);
		Assert.Contains("Button \"Accept\" 0,700 480x100", Vystup);
		// Declining quits without writing PocetSpusteni, so the restart below shows the licence
		// again.
		Assert.Contains("* quit", V("back"));
		
		Spusti();
		Assert.Contains("DrawTexture HelpBg1 0,0 480x800", Klepni("Button \"Accept\""));
		Assert.Contains("PocetSpusteni=1", File.ReadAllText(Path.Combine(Priecinok, "PlayerPrefs.txt")));
	}
	
	[Fact]
	public void NeskorsiStartIdeDoMenuAPripocitaSpustenie()
	{
		Klepni("Button \"Accept\"");
		Spusti();
		JeMenu();
		Assert.Contains("PocetSpusteni=2", File.ReadAllText(Path.Combine(Priecinok, "PlayerPrefs.txt")));
	}
	
	[Fact]
	public void MenuOtvaraObrazovkyBackVraciDoMenuAVMenuKonci()
	{
		DoMenu();
		Assert.True(Hostitel.FocusObjekt.activeSelf);
		// Every screen hides the focus object while it is open, and back shows it again.
		foreach((string tlacidlo, string obrazovka) in new[] { ("Galeria", "Label \"No screenshots\""), ("Info", "DrawTexture InfoPozadie"), ("Pomoc", "DrawTexture HelpBg1") })
		{
			Assert.Contains(obrazovka, Klepni("Button " + tlacidlo));
			Assert.False(Hostitel.FocusObjekt.activeSelf);
			V("back");
			JeMenu();
			Assert.True(Hostitel.FocusObjekt.activeSelf);
		}
		
		// z konca navodu cez licenciu
		Klepni("Button Pomoc");
		V("swipe left");
		V("swipe left");
		V("swipe left");
		V("tap 240 400");
		Klepni("Button \"Back\"");
		JeMenu();
		Assert.True(Hostitel.FocusObjekt.activeSelf);
		Assert.Contains("* quit", V("back"));
	}
	
	[Fact]
	public void InfoRozbaliJednuSekciuNarazAPosuvaSa()
	{
		DoMenu();
		Klepni("Button Info");
		Assert.Contains("Label \"Meet the SOLVEREN Android\"", Vystup);
		// All three sections start closed, and the third header is drawn three lines after the
		// first divider.
		Assert.Equal(new[] { "SipkaP", "SipkaP", "SipkaP" }, Tlacidla().Take(3));
		Assert.Equal(2, Motor.Vykreslene.Count(l => l.StartsWith("Label Ciara")));
		Assert.StartsWith("Button SipkaP \"Sharing\"", Motor.Vykreslene.SkipWhile(l => !l.StartsWith("Label Ciara")).Skip(3).First());
		
		// Opening a section closes any open one, and tapping an open header closes it.
		Klepni("Button SipkaP \"Gallery\"");
		Assert.Equal(new[] { "SipkaP", "SipkaD", "SipkaP" }, Tlacidla().Take(3));
		Assert.Contains("Label \"Swipe left and right", Vystup);
		Assert.Contains("Label InfoObrazok2", Vystup);
		
		Klepni("Button SipkaP \"Camera\"");
		Assert.Equal(new[] { "SipkaD", "SipkaP", "SipkaP" }, Tlacidla().Take(3));
		Assert.DoesNotContain("InfoObrazok2", Vystup);
		
		Klepni("Button SipkaD \"Camera\"");
		Assert.Equal(new[] { "SipkaP", "SipkaP", "SipkaP" }, Tlacidla().Take(3));
		Assert.DoesNotContain("InfoObrazok", Vystup);
		
		int y = Rect("Label \"Meet")[1];
		V("drag 40");
		// The content moves 4 pixels past the 40 the finger moved.
		Assert.Equal(y - 44, Rect("Label \"Meet")[1]);
	}
	
	[Fact]
	public void NavodListujeSwipomANaKonciUkazeLicenciuSBack()
	{
		Klepni("Button \"Accept\"");
		string[] texty = Hostitel.Hlavny.GetComponent<GUISkript>().HelpText;
		// Swiping right on page 1 and left on page 4 leaves the page unchanged.
		foreach((string prikaz, int krok) in new[] { ("wait 0", 1), ("swipe right", 1), ("swipe left", 2), ("swipe left", 3), ("swipe left", 4), ("swipe left", 4), ("swipe right", 3), ("swipe left", 4) })
		{
			V(prikaz);
			Assert.Contains("DrawTexture HelpBg" + krok + " 0,0 480x800", Vystup);
			Assert.Contains("DrawTexture HelpObr" + krok, Vystup);
			Assert.Contains("Label \"" + texty[krok - 1] + "\"", Vystup);
			// Four dots, and only the one for the current page uses the selected texture.
			string[] gulicky = Motor.Vykreslene.Where(l => l.Contains(" Gulicka")).Select(l => l.Split(' ')[1]).ToArray();
			Assert.Equal(4, gulicky.Length);
			Assert.Equal(krok - 1, Array.IndexOf(gulicky, "GulickaZvolena"));
		}
		
		Assert.Contains("Button \"Back\" 0,700 480x100", V("tap 240 400"));
		Assert.Contains("Label \"END USER LICENCE AGREEMENT", Vystup);
		Klepni("Button \"Back\"");
		JeMenu();
	}
	
	[Fact]
	public void LicenciaSaPosuvaRychlyTahDobiehaPomalyNie()
	{
		string text = "Label \"END USER";
		int y = Rect(text)[1];
		V("drag 60");
		int poTahu = Rect(text)[1];
		// A 60-pixel drag moves the text up 66 pixels. It keeps coasting for seconds after the
		// drag and is at rest by the last wait. A 2-pixel drag moves it without any coasting.
		Assert.Equal(y - 66, poTahu);
		V("wait 0.5");
		int dobieha = Rect(text)[1];
		Assert.True(dobieha < poTahu);
		V("wait 3");
		int zastavene = Rect(text)[1];
		Assert.True(zastavene < dobieha);
		V("wait 1");
		Assert.Equal(zastavene, Rect(text)[1]);
		
		V("drag 2");
		int pomaly = Rect(text)[1];
		Assert.True(pomaly < zastavene);
		V("wait 1");
		Assert.Equal(pomaly, Rect(text)[1]);
	}
	
	[Fact]
	public void PauzaUkonciAplikaciu()
	{
		DoMenu();
		Assert.Contains("* quit", V("pause"));
	}
	
	[Fact]
	public void RozlozenieSaRiadiObrazovkou()
	{
		Klepni("Button \"Accept\"");
		foreach((int sirka, int vyska, string top, string bar, int nadpis) in new[] { (480, 800, "0,0 480x96", "0,700 480x100", 34), (1280, 720, "0,0 1280x108", "0,612 1280x108", 34), (720, 1280, "0,0 720x144", "0,1130 720x150", 67) })
		{
			// Screen size is set after PostavScenu, which would reset it to 480 x 800, and before
			// the first frame lays out.
			Hostitel.PostavScenu(Priecinok);
			Screen.width = sirka;
			Screen.height = vyska;
			V("wait 0");
			Assert.Contains("DrawTexture Top " + top, Vystup);
			Assert.Contains("DrawTexture Bar " + bar, Vystup);
			Klepni("Button Info");
			Assert.Equal(nadpis, Rect("Label \"Meet")[3]);
		}
	}
	
	[Fact]
	public void SnimkaCvakneBlysneUloziAOtvoriGaleriu()
	{
		DoMenu();
		// Exactly these two lines: the click sound, and the flash covering the whole screen
		// instead of the menu.
		Assert.Equal(new[] { "* sound cvaknutie", "DrawTexture Blesk 0,0 480x800" }, Klepni("Button Kamera").Split(Environment.NewLine));
		V("wait 1");
		Assert.Contains("* toast Screenshot saved to SolverenAR_00001.png", Vystup);
		JeSnimka(1, 1);
		Assert.Contains("Button Zdielat", Vystup);
		byte[] png = File.ReadAllBytes(Subor(1));
		// PNG stores width and height big-endian at bytes 16 and 20; both match the screen size.
		Assert.Equal(480, BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)));
		Assert.Equal(800, BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20)));
		Assert.Equal(png, File.ReadAllBytes(Path.Combine(Priecinok, "Pictures", "SolverenAR_00001.png")));
		
		// Numbering continues after the restart, and the camera key works the same as the button.
		Spusti();
		Assert.Contains("* sound cvaknutie", V("send onKeyUp 27"));
		V("wait 1");
		Assert.Contains("* toast Screenshot saved to SolverenAR_00002.png", Vystup);
		JeSnimka(2, 2);
	}
	
	[Fact]
	public void GaleriaOtvoriNajnovsiuAListujeSwipom()
	{
		DoMenu();
		Assert.Contains("Label \"No screenshots\"", Klepni("Button Galeria"));
		Klepni("Button Spat");
		JeMenu();
		Assert.True(Hostitel.FocusObjekt.activeSelf);
		for(int i = 0 ; i < 5 ; i++)
		{
			Odfot();
		}
		Klepni("Button Galeria");
		JeSnimka(5, 5);
		int textury = Motor.Textury.Count;
		foreach((string prikaz, int cislo) in new[] { ("swipe left", 5), ("swipe right", 4), ("swipe right", 3), ("swipe right", 2), ("swipe right", 1), ("swipe right", 1), ("swipe left", 2) })
		{
			V(prikaz);
			JeSnimka(cislo, 5);
		}
		// The count of undestroyed textures stays the same, so each picture loaded for a swipe is
		// matched by one destroyed.
		Assert.Equal(textury, Motor.Textury.Count);
		Klepni("Button Spat");
		JeMenu();
	}
	
	[Fact]
	public void ZdielanieOtvoriVyberAPauzaPritomNekonci()
	{
		DoMenu();
		Odfot();
		Klepni("Button Galeria");
		Assert.Contains("* activity android.content.Intent.createChooser(android.content.Intent.setAction(android.intent.action.SEND).putExtra(android.intent.extra.STREAM, android.net.Uri.parse(file://" + Subor(1) + ")).setType(image/*), Share)", Klepni("Button Zdielat"));
		// A pause while the share chooser is open does not quit; after resume, a pause quits
		// again.
		Assert.DoesNotContain("quit", V("pause"));
		V("resume");
		Assert.Contains("* quit", V("pause"));
	}
	
	[Fact]
	public void MazanieOdstraniZobrazenuSnimku()
	{
		DoMenu();
		Odfot();
		Odfot();
		Klepni("Button Galeria");
		int textury = Motor.Textury.Count;
		Klepni("Button Zmazat");
		Assert.False(File.Exists(Subor(2)));
		JeSnimka(1, 1);
		// Deleting the shown shot moves to the remaining one without leaving a texture
		// undestroyed.
		Assert.Equal(textury, Motor.Textury.Count);
		Klepni("Button Zmazat");
		Assert.Contains("Label \"No screenshots\"", Vystup);
		Assert.Empty(Directory.GetFiles(Priecinok, "*.png"));
	}
	
	[Fact]
	public void OtvorGaleriuSpustiGaleriuTelefonu()
	{
		DoMenu();
		Assert.Contains("* activity android.content.Intent.setAction(android.intent.action.VIEW).setType(image/*)", V("send OtvorGaleriu"));
	}
	
	[Fact]
	public void KymJeFocusZapnutyNefoti()
	{
		DoMenu();
		// With the focus texture enabled, neither the button nor the key takes a shot.
		Hostitel.FocusObjekt.GetComponent<GUITexture>().enabled = true;
		Assert.DoesNotContain("sound", Klepni("Button Kamera"));
		Assert.DoesNotContain("sound", V("send onKeyUp 27"));
		V("wait 1");
		Assert.Empty(Directory.GetFiles(Priecinok, "*.png"));
	}
	
	// klepne na tlacidlo galerie v kazdej snimke, kym sa galeria po snimke neotvori
	void KlepniPriOtvoreni(float x)
	{
		V("send onKeyUp 27");
		// Dotyk does not clear Motor.Zariadenie, so the toast appears there once the gallery
		// opens. Sixty frames are two seconds.
		for(int i = 0 ; i < 60 && !Motor.Zariadenie.Any(z => z.StartsWith("toast")) ; i++)
		{
			Hostitel.Dotyk(TouchPhase.Ended, x, 750, 0, 0);
		}
	}
	
	[Fact]
	public void GaleriaNezdielaANemazeKymSaObrazokNenacital()
	{
		DoMenu();
		KlepniPriOtvoreni(310);
		// Taps at x 310 while the picture loads have not deleted it.
		Assert.True(File.Exists(Subor(1)));
		V("back");
		KlepniPriOtvoreni(170);
		Assert.DoesNotContain(Motor.Zariadenie, z => z.StartsWith("activity"));
		Assert.Contains("* activity", V("tap 170 750"));
	}
}
