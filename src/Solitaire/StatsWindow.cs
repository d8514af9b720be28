/*
 * Builds a statistics list with one entry per board layout, sorted into a normal or an easy grid,
 * reloads those entries each time the window is shown, and hides the window on Escape or a Close
 * call.
 */
using UnityEngine;
using System.Collections.Generic;


namespace Solitaire {
	public class StatsWindow: MonoBehaviour {
		[SerializeField]
		Transform normalStatEntryGrid;
		[SerializeField]
		Transform easyStatEntryGrid;
		[SerializeField]
		StatEntry statEntryPrefab;

		List<StatEntry> statEntries;
		
		void Awake() {
			statEntries = new List<StatEntry>();
			foreach (var layout in Layouts.pegLayouts) {
				var statEntry = Instantiate(statEntryPrefab);
				statEntry.Load(layout.name);
				
				// A layout counts as easy when its name contains " Easy", with the leading space;
				// passing false to SetParent keeps the prefab's local layout.
				if (!statEntry.layoutName.Contains(" Easy"))
					statEntry.transform.SetParent(normalStatEntryGrid, false);
				else
					statEntry.transform.SetParent(easyStatEntryGrid, false);
				
				statEntries.Add(statEntry);
			}
		}
		
		/// <summary>
		/// Awake fills the list before the first OnEnable, so each later reopening reloads every
		/// entry's saved stats.
		/// </summary>
		void OnEnable() {
			foreach (var statEntry in statEntries) {
				statEntry.Load(statEntry.layoutName);
			}
		}

		void Update() {
			if (Input.GetKeyUp(KeyCode.Escape)) {
				Close();
			}
		}

		public void Close() {
			gameObject.SetActive(false);
		}
		
		public void ShowNormalScores() {
			normalStatEntryGrid.gameObject.SetActive(true);
			easyStatEntryGrid.gameObject.SetActive(false);
		}
		
		public void ShowEasyScores() {
			normalStatEntryGrid.gameObject.SetActive(false);
			easyStatEntryGrid.gameObject.SetActive(true);
		}
	}
}
