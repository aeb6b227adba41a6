/*
 * Escape quits the application, and releasing the mouse on this object loads the scene at build
 * index 1.
 */
using System;
using UnityEngine;

[Serializable]
public class startbut : MonoBehaviour
{
	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape)) Application.Quit();
	}

	public virtual void OnMouseUp()
	{
		Application.LoadLevel(1);
	}

	public virtual void Main()
	{
	}
}
