// Stand-in for Unity's scene objects, components and assets: game objects hold components,
// scripts get messages and coroutines, textures and sounds are names and sizes only.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using StbImageSharp;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		
		// textura tu nema pamat zariadenia, len sa vyradi zo zivych
		public static void Destroy(Object objekt) { Motor.Textury.Remove(objekt as Texture2D); }
	}
	
	public class GameObject : Object
	{
		internal readonly List<Component> komponenty = new List<Component>();
		public bool activeSelf = true;
		
		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Motor.Objekty.Add(this);
		}
		
		public Transform transform { get { return GetComponent<Transform>(); } }
		
		public T AddComponent<T>() where T : Component, new()
		{
			T komponent = new T();
			komponent.gameObject = this;
			komponenty.Add(komponent);
			return komponent;
		}
		
		public T GetComponent<T>() where T : Component
		{
			return komponenty.OfType<T>().FirstOrDefault();
		}
		
		public void SetActive(bool aktivny) { activeSelf = aktivny; }
		
		/// <summary>
		/// Calls the named method, private ones too, on each script of the object.
		/// </summary>
		public void SendMessage(string metoda, object hodnota = null)
		{
			foreach(MonoBehaviour skript in komponenty.OfType<MonoBehaviour>().ToList())
			{
				skript.Volaj(metoda, hodnota);
			}
		}
	}
	
	public class Component : Object
	{
		public GameObject gameObject;
		
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
		public GUITexture guiTexture { get { return gameObject.GetComponent<GUITexture>(); } }
		
		// objekty tu nemaju deti, takze sprava ide len vlastnym skriptom
		public void BroadcastMessage(string metoda, object hodnota = null) { gameObject.SendMessage(metoda, hodnota); }
	}
	
	public class Transform : Component
	{
	}
	
	public class Behaviour : Component
	{
		public bool enabled = true;
	}
	
	public class MonoBehaviour : Behaviour
	{
		internal bool spusteny;
		
		internal object Volaj(string metoda, object hodnota = null)
		{
			MethodInfo m = GetType().GetMethod(metoda, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(m == null)
			{
				return null;
			}
			return m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { hodnota });
		}
		
		public void StartCoroutine(IEnumerator telo) { Motor.SpustiKorutinu(telo); }
		public void StartCoroutine(string metoda) { StartCoroutine((IEnumerator)Volaj(metoda)); }
	}
	
	public class GUITexture : Behaviour
	{
	}
	
	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip zvuk) { Motor.Zariadenie.Add("sound " + zvuk.name); }
	}
	
	public class AudioClip : Object
	{
	}
	
	public class Font : Object
	{
	}
	
	public class TextAsset : Object
	{
		public string text;
		public TextAsset(string text) { this.text = text; }
	}
	
	public class Texture : Object
	{
		public int width;
		public int height;
	}
	
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			Motor.Textury.Add(this);
		}
	}
	
	public class WaitForSeconds
	{
		internal float sekundy;
		public WaitForSeconds(float sekundy) { this.sekundy = sekundy; }
	}
	
	/// <summary>
	/// Reads a file:// URL; yielded in a coroutine it resumes on the next frame. The loaded
	/// texture is named after the file, so that what was drawn tells which picture it was.
	/// </summary>
	public class WWW : System.IDisposable
	{
		readonly string cesta;
		byte[] data;
		
		public WWW(string url)
		{
			cesta = url.Substring("file://".Length);
			data = File.ReadAllBytes(cesta);
		}
		
		public void LoadImageIntoTexture(Texture2D textura)
		{
			ImageResult obrazok = ImageResult.FromMemory(data, ColorComponents.RedGreenBlueAlpha);
			textura.width = obrazok.Width;
			textura.height = obrazok.Height;
			textura.name = Path.GetFileName(cesta);
		}
		
		public void Dispose() { data = null; }
	}
}
