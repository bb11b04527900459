// Stand-in for the Etcetera Android plug-in: the two calls ScreenshotSkript makes. The phone's
// gallery is the folder Pictures in the data folder; a toast is recorded as the device's.
using System.IO;
using UnityEngine;

public static class EtceteraAndroid
{
	public static void saveImageToGallery(string cesta, string nazov)
	{
		string galeria = Path.Combine(Application.persistentDataPath, "Pictures");
		Directory.CreateDirectory(galeria);
		File.Copy(cesta, Path.Combine(galeria, nazov), true);
	}
	
	public static void showToast(string text, bool kratko) { Motor.Zariadenie.Add("toast " + text); }
}
