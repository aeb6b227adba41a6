/*
 * Clicking this object closes the settings panel. Tudo's Update may then show sett again.
 */
using System;
using UnityEngine;

[Serializable]
public class voltaconfig : MonoBehaviour
{
	public GameObject chefe;
	public Tudo tudo;

	public virtual void Start()
	{
		tudo = chefe.GetComponent<Tudo>();
	}

	public virtual void OnMouseDown()
	{
		tudo.setts.SetActive(false);
	}

	public virtual void Main()
	{
	}
}
