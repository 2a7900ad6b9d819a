// Stand-in for the level map asset (SmartLevelsMap): the best stars of each level in PlayerPrefs,
// and the map's level button, which raises the level-selected event.
using System;
using UnityEngine;

namespace Assets.Plugins.SmartLevelsMap.Scripts {
	public class LevelReachedEventArgs : EventArgs {
		public int Number;
	}

	public class LevelsMap : MonoBehaviour {
		public static event EventHandler<LevelReachedEventArgs> LevelSelected;

		public static int GetStars (int number) { return PlayerPrefs.GetInt ("Level" + number + "Stars"); }

		public static void CompleteLevel (int number, int starsCount) {
			if (starsCount > GetStars (number)) PlayerPrefs.SetInt ("Level" + number + "Stars", starsCount);
		}

		/// <summary>The map's level button.</summary>
		public void SelectLevel (int number) {
			LevelSelected?.Invoke (this, new LevelReachedEventArgs { Number = number });
		}
	}
}
