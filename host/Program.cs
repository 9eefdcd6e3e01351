// The start: plays the Unity player's part for the game's scripts.
using System;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Engine.Log = Console.WriteLine;
		Engine.Run(0.1f);
	}
}
