/*
 * Clicking this object opens the settings panel by activating Tudo's setts, which is located
 * through chefe.
 */
using System;
using UnityEngine;

[Serializable]
public class config : MonoBehaviour
{
	public GameObject chefe;
	public Tudo tudo;

	public virtual void Start()
	{
		tudo = chefe.GetComponent<Tudo>();
	}

	public virtual void OnMouseDown()
	{
		tudo.setts.SetActive(true);
	}

	public virtual void Main()
	{
	}
}
