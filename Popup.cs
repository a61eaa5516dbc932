using UnityEngine;

/// <summary>
/// The "Throw Starts" drop-down of both options screens: a button showing the current choice opens
/// or closes the list, whose entries stand one row each below it.
/// </summary>
public class Popup {
	/// <summary>Returns true on the frame an entry is picked; listEntry is then its index.</summary>
	public static bool List (Rect position, ref bool showList, ref int listEntry, GUIContent buttonContent, GUIContent[] listContent, GUIStyle listStyle){
		if (GUI.Button(position, buttonContent, listStyle))
			showList = !showList;
		if (showList) {
			for (int i = 0; i < listContent.Length; i++) {
				var entry = new Rect(position.x, position.y + (i + 1) * position.height, position.width, position.height);
				if (GUI.Button(entry, listContent[i], listStyle)) {
					listEntry = i;
					showList = false;
					return true;
				}
			}
		}
		return false;
	}
}
