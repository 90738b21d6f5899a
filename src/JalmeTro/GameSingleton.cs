/*
 * Holds one game-wide state: the current player's score time, which passLevel builds up level by
 * level, and a list of finished records. saveTimeRecord stamps the end time, moves the current
 * record into that list and starts a new one. getTimes returns an array of the saved records.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace JalmeTro
{
	public sealed class GameSingleton
	{
		public Boolean DEBUG_TESTING = false;
		public Highscore Player = new Highscore();
		private readonly List<Highscore> times = new List<Highscore>();

		public class Highscore
		{
			public float scoreTime;
			public System.DateTime startTime;
			public System.DateTime endTime;
			public string name = string.Empty;
		}

		private GameSingleton() { }
		/// <summary>
		/// Static readonly initialisation creates the single instance, and the private constructor
		/// keeps other code from making more.
		/// </summary>
		private static readonly GameSingleton instance = new GameSingleton();
		
		public static GameSingleton Instance
		{
			get { 
				return instance;
			}
		}

        public void startPlaytime()
        {
            Player.scoreTime = 0;
            Player.startTime = System.DateTime.Now;
        }

        public void stopPlaytime()
        {
            Player.scoreTime = 0;
        }

        public void passLevel(string level, float time)
        {
            Player.scoreTime += time;
        }

        public void saveTimeRecord()
        {
            // With DEBUG_TESTING set, the saved time is float.MaxValue.
            if (DEBUG_TESTING)
                Player.scoreTime = float.MaxValue;
            Player.endTime = System.DateTime.Now;
            // The current object is stored and Player then points to a new one, so later play does
            // not alter the saved record.
            times.Add(Player);
            Player = new Highscore();
        }

        public Highscore[] getTimes()
        { return times.ToArray(); }
	}
}
