/*
 * Clicking this object opens a fixed store listing URL.
 */
using System;
using UnityEngine;

[Serializable]
public class avaliar : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void OnMouseDown()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.ZalriVo.PirigueteSensor");
	}

	public virtual void Main()
	{
	}
}
