using System;
using UnityEngine;

[Serializable]
public class voltaconfig : MonoBehaviour
{
	public GameObject chefe;
	public Tudo i;

	public virtual void Start()
	{
		i = chefe.GetComponent<Tudo>();
	}

	public virtual void OnMouseDown()
	{
		// Closes settings; Tudo shows the settings button again on the next frame.
		i.setts.SetActive(false);
	}

	public virtual void Main()
	{
	}
}
