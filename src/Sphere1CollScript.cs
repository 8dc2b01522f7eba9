/*
 * Spins the body each physics step with a constant torque of 12 about the negative z axis.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class Sphere1CollScript : MonoBehaviour
{
	
	public virtual void  FixedUpdate()
	{
		rigidbody.AddTorque(Vector3.back * 12, ForceMode.Force);
	}
}
