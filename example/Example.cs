// The example plays Unity's part: the scene, the frames (0.1 s) and the mouse (X Y SECONDS triples).
using System;
using UnityEngine;

public static class Example
{
	public static void Main (string[] args)
	{
		GameObject[] pieces = new GameObject[27];
		for (int i = 0; i < pieces.Length; i++) {
			// The name holds the three base-3 digits of i, and the position holds the same digits
			// minus one, scaled by 2.5; i = 5 gives Cube012 at (-2.5, 0.0, 2.5).
			pieces[i] = new GameObject ("Cube" + i / 9 + i / 3 % 3 + i % 3);
			pieces[i].transform.position = new Vector3 (i / 9 - 1, i / 3 % 3 - 1, i % 3 - 1) * 2.5f;
			pieces[i].AddComponent<BoxCollider> ().size = new Vector3 (2, 2, 2);
		}

		GameObject camera = new GameObject ("Main Camera");
		camera.transform.position = new Vector3 (6, 6, -20);
		Camera.main = camera.AddComponent<Camera> ();
		camera.AddComponent<TestRotate> ();
		camera.AddComponent<RaycastTest> ();
		// Start runs once on the camera's components before any frame.
		camera.SendMessage ("Start");

		Time.deltaTime = 0.1f;
		for (int a = 0; a + 2 < args.Length; a += 3) {
			Input.mousePosition = new Vector3 (float.Parse (args[a]), float.Parse (args[a + 1]), 0);
			// Each triple gives round(seconds * 10) held frames plus one released frame; 0.3 s
			// makes three held frames, then one frame where the button comes up.
			for (int frames = (int)Math.Round (float.Parse (args[a + 2]) * 10); frames >= 0; frames--) {
				// Keeping the previous frame's state lets Input report a press on the first held
				// frame of each triple.
				Input.wasHeld = Input.held;
				Input.held = frames > 0;
				Time.time += Time.deltaTime;
				camera.SendMessage ("Update");
			}
		}

		foreach (GameObject piece in pieces)
			Console.WriteLine (piece.name + " " + piece.transform.position);
	}
}
