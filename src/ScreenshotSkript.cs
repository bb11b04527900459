using UnityEngine;
using System.Collections;
using System.IO;

/// <summary>
/// Takes a screenshot with a sound and a flash overlay, then hands the saved file to the gallery.
/// </summary>
public class ScreenshotSkript : MonoBehaviour 
{
	public AudioClip cvaknutie; // zvuk cvaknutia aparatu
	
	public Texture cvaknutieefekt; // efekt cvaknutia
	
	bool ZobrazCvaknutie;
	
	string SuborScreen = string.Empty;
	
	void Start () 
	{
	}
	
	void Update () 
	{
		// pozeranieco robime
		
		if(SuborScreen != string.Empty && File.Exists(Application.persistentDataPath + "/" + SuborScreen))
		{
			EtceteraAndroid.saveImageToGallery(Application.persistentDataPath + "/" + SuborScreen, SuborScreen); // ulozime to do galerie
		
			EtceteraAndroid.showToast("Screenshot saved to " + SuborScreen, true);
			
			SuborScreen = string.Empty;
			
			BroadcastMessage("ZobrazitGUI",true);
			
			// Broadcasting this also switches GUISkript to the gallery screen, showing the new
			// shot.
			BroadcastMessage("NacitatScreenshoty");
		}
	}
	
	public void UrobScreen()
	{
		ZobrazCvaknutie = true;
		
		audio.PlayOneShot(cvaknutie);
		
		BroadcastMessage("ZobrazitGUI",false);
		
		StartCoroutine(Odfot());
		
	}
	

	IEnumerator Odfot()
	{
		// The first wait lets the flash show; the second lets a frame draw without it before
		// capture.
		yield return new WaitForSeconds(0.1f);
		
		ZobrazCvaknutie = false;
		
		yield return new WaitForSeconds(0.01f);
		
		// A persistent counter starting at 1 gives zero-padded names, e.g. 7 becomes
		// SolverenAR_00007.png.
		int Cislo = PlayerPrefs.GetInt("pocetscreenshotov",1); 
		
		SuborScreen = "SolverenAR_" + Cislo.ToString("00000") + ".png"; 
		
		Application.CaptureScreenshot(SuborScreen); // snapneme foto a ulozime ho zatial v temp ako dajaky subor
		
		PlayerPrefs.SetInt("pocetscreenshotov", Cislo + 1);
	}
	
	void OnGUI()
	{
		if(ZobrazCvaknutie == true)
		{
			GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height), cvaknutieefekt);
		}
	}
	
}
