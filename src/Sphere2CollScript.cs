/*
 * On touching an object tagged Sphere1, switches to collisionMat and sets changedMat, which
 * Sphere3CollScript then reads.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class Sphere2CollScript : MonoBehaviour
{
	
	public virtual void  OnCollisionEnter(Collision coll)
	{
		if (coll.gameObject.tag == "Sphere1")
		{
			renderer.material = collisionMat;
			changedMat = true;
		}
	}
	public Material collisionMat;
	public bool changedMat;
}
