/*
 * Clicking stores one setting in PlayerPrefs and copies it into Tudo. Controls 1 and 2 set vibra
 * to 0 or 1, and controls 3 and 4 set exp to 0 or 1. Since missing keys read as 0, both options
 * start enabled.
 */
using System;
using UnityEngine;

[Serializable]
public class vibrationexponoff : MonoBehaviour
{
	public int control;
	public GameObject chefe;
	public Tudo tudo;

	public virtual void Start()
	{
		tudo = chefe.GetComponent<Tudo>();
	}

	public virtual void OnMouseDown()
	{
		if (control == 1)
		{
			PlayerPrefs.SetInt("vibra", 0);
			tudo.isvibrate = 0;
		}
		if (control == 2)
		{
			PlayerPrefs.SetInt("vibra", 1);
			tudo.isvibrate = 1;
		}
		if (control == 3)
		{
			PlayerPrefs.SetInt("exp", 0);
			tudo.isexplosion = 0;
		}
		if (control == 4)
		{
			PlayerPrefs.SetInt("exp", 1);
			tudo.isexplosion = 1;
		}
	}

	public virtual void Main()
	{
	}
}
