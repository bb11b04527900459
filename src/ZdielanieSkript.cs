/*
 * Unity component holding an int and a string; its Start and Update do nothing.
 */
using UnityEngine;

public class ZdielanieSkript : MonoBehaviour 
{
	int ZvolenaPlatformaCislo;
	
	string ZdielatFotku;
	
	void Start () 
	{
	
	}
	
	
	void Update () 
	{}
	
}
