/*
 * Releasing the mouse on this object reloads the scene at build index 0.
 */
using System;
using UnityEngine;

[Serializable]
public class goback : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void OnMouseUp()
	{
		Application.LoadLevel(0);
	}

	public virtual void Main()
	{
	}
}
