using System;
using UnityEngine;

[Serializable]
public class Denovo : MonoBehaviour
{
	public GameObject chefe;
	public Tudo i;

	public Denovo()
	{
	}

	public virtual void Start()
	{
		// chefe must carry a Tudo, whose state this button resets.
		i = chefe.GetComponent<Tudo>();
	}

	/// <summary>
	/// Clears every counter and shrinks the bar to zero width so the next press on the scanner
	/// starts a fresh scan; hiding this object lets Tudo accept presses again.
	/// </summary>
	public virtual void OnMouseDown()
	{
		i.piris = 0;
		i.pirispar = 0;
		i.maispiris = 0;
		i.maxvalor = 0;
		i.merdis = 0;
		var scale = i.moving.localScale;
		scale.x = 0;
		i.moving.localScale = scale;
		i.scanning = false;
		gameObject.SetActive(false);
	}

	public virtual void Main()
	{
	}
}
