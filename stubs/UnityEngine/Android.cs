// Stand-in for Unity's bridge to Android's Java classes: each object keeps its Java class name
// and the calls made on it, and startActivity records the activity the phone was asked to start.
namespace UnityEngine
{
	public class AndroidJavaObject
	{
		readonly string trieda;
		string volania = string.Empty;
		
		public AndroidJavaObject(string trieda) { this.trieda = trieda; }
		
		public void Call(string metoda, params object[] argumenty)
		{
			volania += "." + Popis(metoda, argumenty);
			if(metoda == "startActivity")
			{
				Motor.Zariadenie.Add("activity " + argumenty[0]);
			}
		}
		
		// settery Intentu vracaju ten isty Intent
		public T Call<T>(string metoda, params object[] argumenty)
		{
			Call(metoda, argumenty);
			return (T)(object)this;
		}
		
		public T CallStatic<T>(string metoda, params object[] argumenty) { return (T)(object)new AndroidJavaObject(trieda + "." + Popis(metoda, argumenty)); }
		public T GetStatic<T>(string pole) { return (T)(object)new AndroidJavaObject(trieda + "." + pole); }
		
		static string Popis(string metoda, object[] argumenty) { return metoda + "(" + string.Join(", ", argumenty) + ")"; }
		
		public override string ToString() { return trieda + volania; }
	}
	
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string trieda) : base(trieda) { }
	}
}
