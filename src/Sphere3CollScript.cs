/*
 * When hit by an object tagged Sphere2, switches to changeMat, but only after that sphere has
 * first been hit by Sphere1.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class Sphere3CollScript : MonoBehaviour
{
	
	public virtual void  OnCollisionEnter(Collision coll)
	{
		if (coll.gameObject.tag == "Sphere2")
		{
			Sphere2CollScript otherObj = null;
			
			
			// Materialwechsel nur wenn Objekt von Sphere2 (custom comp) verändert wurde
			otherObj = (Sphere2CollScript) coll.gameObject.GetComponent(typeof(Sphere2CollScript));
			// The object tagged Sphere2 must carry a Sphere2CollScript for this check to work.
			if (otherObj.changedMat)
				renderer.material = changeMat;
		}
	}
	public Material changeMat;
}
