/*
 * Hides its object wait seconds after it becomes active. Update starts another KillIt every frame,
 * and each one ends in the same deactivation.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class abortar : MonoBehaviour
{
	public float wait;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		StartCoroutine(KillIt());
	}

	public virtual IEnumerator KillIt()
	{
		yield return new WaitForSeconds(wait);
		gameObject.SetActive(false);
	}

	public virtual void Main()
	{
	}
}
