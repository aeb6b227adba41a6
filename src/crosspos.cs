/*
 * Each frame, sets this object's z position from a Tudo setting. A control of 1 follows isvibrate
 * and a control of 2 follows isexplosion. A flag of 1 places the object at pos1 and any other
 * value at pos2. Other control values leave the position unchanged.
 */
using System;
using UnityEngine;

[Serializable]
public class crosspos : MonoBehaviour
{
	public int control;
	public float pos1;
	public float pos2;
	public GameObject chefe;
	public Tudo tudo;

	public virtual void Start()
	{
		tudo = chefe.GetComponent<Tudo>();
	}

	public virtual void Update()
	{
		if (control == 1)
			if (tudo.isvibrate == 1)
			{
				var position = transform.position;
				position.z = pos1;
				transform.position = position;
			}
			else
			{
				var position = transform.position;
				position.z = pos2;
				transform.position = position;
			}
		if (control == 2)
			if (tudo.isexplosion == 1)
			{
				var position = transform.position;
				position.z = pos1;
				transform.position = position;
			}
			else
			{
				var position = transform.position;
				position.z = pos2;
				transform.position = position;
			}
	}

	public virtual void Main()
	{
	}
}
