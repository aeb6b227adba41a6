using System;
using UnityEngine;

[Serializable]
public class config : MonoBehaviour
{
	public GameObject chefe;
	public Tudo i;

	public virtual void Start()
	{
		i = chefe.GetComponent<Tudo>();
	}

	public virtual void OnMouseDown()
	{
		// Opens the settings panel; Tudo then hides the settings button and any abort message.
		i.setts.SetActive(true);
	}

	public virtual void Main()
	{
	}
}
