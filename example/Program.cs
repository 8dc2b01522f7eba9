using System;
using System.Collections;
using Boo.Lang;
using UnityEngine;

/// <summary>
/// Does Unity's part for the sphere scripts (objects, physics steps, collisions) and a game
/// script's part for the data classes, printing what each gives.
/// </summary>
public static class Program
{
	private static T Sphere<T>(string tag) where T : MonoBehaviour, new()
	{
		GameObject sphere = new GameObject { tag = tag };
		sphere.AddComponent<Rigidbody>();
		sphere.AddComponent<Renderer>().material = new Material("grey");
		return sphere.AddComponent<T>();
	}

	private static void PrintMaterials(string collision, params MonoBehaviour[] spheres)
	{
		Console.Write(collision + ":");
		foreach (MonoBehaviour sphere in spheres)
			Console.Write(" " + sphere.gameObject.tag + " " + sphere.renderer.material.name);
		Console.WriteLine();
	}

	private static string Rows(ArrayList rows)
	{
		string text = "";
		foreach (ArrayList row in rows)
			text += " [" + string.Join(", ", row.ToArray()) + "]";
		return text;
	}

	public static void Main()
	{
		// Unity's part: the scene's objects, as the inspector sets them up.
		Sphere1CollScript sphere1 = Sphere<Sphere1CollScript>("Sphere1");
		Sphere2CollScript sphere2 = Sphere<Sphere2CollScript>("Sphere2");
		Sphere3CollScript sphere3 = Sphere<Sphere3CollScript>("Sphere3");
		sphere2.collisionMat = new Material("red");
		sphere3.changeMat = new Material("blue");

		for (int step = 0; step < 3; step++)
			sphere1.FixedUpdate();
		Console.WriteLine("Sphere1 torque after 3 physics steps: " + sphere1.rigidbody.torque);

		// Each collision reaches both objects; Sphere1CollScript has no OnCollisionEnter.
		sphere2.OnCollisionEnter(new Collision(sphere3.gameObject));
		sphere3.OnCollisionEnter(new Collision(sphere2.gameObject));
		PrintMaterials("Sphere2 hits Sphere3", sphere1, sphere2, sphere3);
		sphere2.OnCollisionEnter(new Collision(sphere1.gameObject));
		PrintMaterials("Sphere1 hits Sphere2", sphere1, sphere2, sphere3);
		sphere2.OnCollisionEnter(new Collision(sphere3.gameObject));
		sphere3.OnCollisionEnter(new Collision(sphere2.gameObject));
		PrintMaterials("Sphere2 hits Sphere3", sphere1, sphere2, sphere3);

		// A game script's part, on the default database file in the working folder.
		PlayerScoreDA scores = new PlayerScoreDA();
		scores.CreateTblPlayerScores();
		scores.InsertPlayerScore("Ann", 42);
		scores.InsertPlayerScore("O'Neil", 77);
		scores.InsertPlayerScore("Bob", 15);
		Console.WriteLine("All scores:" + Rows(scores.ReadAllScores()));
		Console.WriteLine("O'Neil's scores:" + Rows(scores.ReadAllPlayerScores("O'Neil")));

		SaveStateDA state = new SaveStateDA();
		state.CreateTblState();
		state.InsertState(2, 10.5, 3.25, 17, 3, 1.5, 134, "O'Neil", 95);
		Hash saved = state.ReadState();
		Console.Write("Saved game:");
		foreach (string key in new[] { "level", "playerPosX", "playerPosY", "coins", "lifes", "velocity", "accScore", "name", "time" })
			Console.Write(" " + key + "=" + saved[key]);
		Console.WriteLine();
	}
}
