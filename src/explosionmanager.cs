/*
 * Each time the object is enabled, it plays its audio and runs Explode. Explode activates the ten
 * explosion entries in order, wait seconds apart. After wait2 more seconds it deactivates itself,
 * so a later enable replays the whole sequence.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class explosionmanager : MonoBehaviour
{
	/// <summary>
	/// Must hold at least ten objects; a shorter array throws at the missing index and stops the
	/// coroutine before the self-deactivation.
	/// </summary>
	public GameObject[] explosion;
	public float wait;
	public float wait2;

	public virtual void OnEnable()
	{
		// audio is the Component shortcut to this object's AudioSource.
		audio.Play();
		StartCoroutine(Explode());
	}

	public virtual IEnumerator Explode()
	{
		explosion[0].SetActive(true);
		yield return new WaitForSeconds(wait);
		explosion[1].SetActive(true);
		yield return new WaitForSeconds(wait);
		explosion[2].SetActive(true);
		yield return new WaitForSeconds(wait);
		explosion[3].SetActive(true);
		yield return new WaitForSeconds(wait);
		explosion[4].SetActive(true);
		yield return new WaitForSeconds(wait);
		explosion[5].SetActive(true);
		yield return new WaitForSeconds(wait);
		explosion[6].SetActive(true);
		yield return new WaitForSeconds(wait);
		explosion[7].SetActive(true);
		yield return new WaitForSeconds(wait);
		explosion[8].SetActive(true);
		yield return new WaitForSeconds(wait);
		explosion[9].SetActive(true);
		// The whole run lasts 9 times wait plus wait2.
		yield return new WaitForSeconds(wait2);
		gameObject.SetActive(false);
	}

	public virtual void Main()
	{
	}
}
