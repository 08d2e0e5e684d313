/*
 * Hands out ids that keep counting across sessions through PlayerPrefs, and random 8-character
 * strings.
 */
using System;
using UnityEngine;
using System.Linq;

public class SA_IdFactory  {
	

	private const string PP_ID_KEY = "SA_IdFactory_Key";
	private static System.Random random = new System.Random();

	public static int NextId {
		get {
			// The first call ever returns 1, later calls return 2, 3 and so on. Each value is
			// saved immediately, so the count carries over between runs.
			int id = 1;
			if(PlayerPrefs.HasKey(PP_ID_KEY)) {
				id =  PlayerPrefs.GetInt(PP_ID_KEY);
				id++;
			}

			PlayerPrefs.SetInt(PP_ID_KEY, id);
			return id;
		}
	}

	public static string RandomString {
		get {
			string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";

			// Eight characters, each drawn uniformly from the 26 uppercase letters and 10 digits
			// by one shared static Random.
			return new string(Enumerable.Repeat(chars, 8)
			    .Select(s => 
			        { 
			            return s[random.Next(s.Length)];
			        }
			    ).ToArray());
		}
	}
}
