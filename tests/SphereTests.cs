/*
 * Checks the three sphere scripts by building each object with a rigidbody, a renderer and the
 * script. The tests then call FixedUpdate and OnCollisionEnter directly, as the engine would.
 */
using UnityEngine;
using Xunit;

public class SphereTests
{
	private static T Sphere<T>(string tag) where T : MonoBehaviour, new()
	{
		GameObject sphere = new GameObject { tag = tag };
		sphere.AddComponent<Rigidbody>();
		// The "start" material lets a test see whether a script replaced it.
		sphere.AddComponent<Renderer>().material = new Material("start");
		return sphere.AddComponent<T>();
	}

	[Fact]
	public void Sphere1AddsTorqueOnEachPhysicsStep()
	{
		Sphere1CollScript sphere1 = Sphere<Sphere1CollScript>("Sphere1");

		sphere1.FixedUpdate();
		// Each physics step adds (0, 0, -12), and the Rigidbody sums it, so two steps give -24.
		Assert.Equal(new Vector3(0, 0, -12), sphere1.rigidbody.torque);
		sphere1.FixedUpdate();
		Assert.Equal(new Vector3(0, 0, -24), sphere1.rigidbody.torque);
	}

	[Fact]
	public void Sphere2ChangesOnlyWhenHitBySphere1()
	{
		Sphere2CollScript sphere2 = Sphere<Sphere2CollScript>("Sphere2");
		sphere2.collisionMat = new Material("collision");

		// A hit from an object tagged Sphere3 must leave both the material and the flag unchanged.
		sphere2.OnCollisionEnter(new Collision(new GameObject { tag = "Sphere3" }));
		Assert.Equal("start", sphere2.renderer.material.name);
		Assert.False(sphere2.changedMat);

		sphere2.OnCollisionEnter(new Collision(Sphere<Sphere1CollScript>("Sphere1").gameObject));
		Assert.Same(sphere2.collisionMat, sphere2.renderer.material);
		Assert.True(sphere2.changedMat);
	}

	[Fact]
	public void Sphere3ChangesOnlyWhenHitByAChangedSphere2()
	{
		Sphere3CollScript sphere3 = Sphere<Sphere3CollScript>("Sphere3");
		sphere3.changeMat = new Material("change");
		Sphere2CollScript sphere2 = Sphere<Sphere2CollScript>("Sphere2");

		sphere3.OnCollisionEnter(new Collision(sphere2.gameObject));
		Assert.Equal("start", sphere3.renderer.material.name);

		// The flag is set by hand, so this test does not depend on Sphere2's own collision
		// handling.
		sphere2.changedMat = true;
		sphere3.OnCollisionEnter(new Collision(sphere2.gameObject));
		Assert.Same(sphere3.changeMat, sphere3.renderer.material);
	}
}
