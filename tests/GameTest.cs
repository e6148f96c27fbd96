using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior (DisableTestParallelization = true)]

// Each test starts from a cleared world with the example's levels registered.
public abstract class GameTest
{
	protected GameTest ()
	{
		Host.Reset ();
		Host.Output = line => { };
		Player.playerName = "Player";
		Player.playerColor = Color.white;
		Levels.Register ();
	}

	// A level with the helpers, a player at the origin (and its pet), plus what the test adds; one
	// frame run.
	protected static Player Arena (System.Action extra = null, bool pet = false)
	{
		Host.Level ("Arena", () => {
			Levels.Helpers ();
			GameObject bitPet = pet ? Levels.Solid ("BitPet", -2, 0) : null;
			if (pet)
				bitPet.AddComponent<BitPet> ();
			Player player = Levels.Player (0, 0, bitPet);
			if (pet)
				Levels.PetDialogue (player.transform);
			if (extra != null)
				extra ();
		});
		Host.Load ("Arena");
		Host.Frame ();
		return Player.Instance;
	}

	protected static T Spawn<T> (float x, float y, float aggroRange = 0f) where T : Enemy
	{
		T enemy = (T)Object.Instantiate (Levels.Enemy<T> (aggroRange));
		enemy.transform.position = new Vector3 (x, y, 0);
		return enemy;
	}

	// Puts the mouse over a world position.
	protected static void Point (float x, float y)
	{
		Host.Mouse = Camera.main.WorldToScreenPoint (new Vector3 (x, y, 0));
	}

	protected static bool Logged (string text)
	{
		return Host.Log.Any (line => line.Contains (text));
	}

	protected static int Count (string text)
	{
		return Host.Log.Count (line => line.Contains (text));
	}

	protected static T Find<T> (string name) where T : Component
	{
		return GameObject.Find (name).GetComponent<T> ();
	}
}
