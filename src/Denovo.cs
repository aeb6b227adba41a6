/*
 * Clicking this object clears Tudo's scan state (counters, limit, percentage and bar width), stops
 * scanning, then hides its own object so the meter can be used again.
 */
using System;
using UnityEngine;

[Serializable]
public class Denovo : MonoBehaviour
{
	public GameObject chefe;
	public Tudo tudo;

	public Denovo()
	{
	}

	public virtual void Start()
	{
		tudo = chefe.GetComponent<Tudo>();
	}

	public virtual void OnMouseDown()
	{
		tudo.piris = 0;
		tudo.pirispar = 0;
		tudo.maispiris = 0;
		tudo.maxvalor = 0;
		tudo.percentage = 0;
		var scale = tudo.moving.localScale;
		scale.x = 0;
		tudo.moving.localScale = scale;
		tudo.scanning = false;
		gameObject.SetActive(false);
	}

	public virtual void Main()
	{
	}
}
