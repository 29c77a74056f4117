using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Switches between menus, remembering where each came from, and loads scenes.
/// </summary>
public class MenuManager : Singleton<MenuManager> {

	public PopUp popUp;

	/// <summary>
	/// A next menu listed in current.LegalMenus opens over current, which loses focus; any other
	/// replaces it.
	/// </summary>
	public void SwitchNextMenu (IMenuController current, IMenuController next) {
		next.setPreviousMenu (current);
		if (current.LegalMenus != null && System.Array.IndexOf (current.LegalMenus, next) >= 0)
			current.IsFocus (false);
		else
			current.Deactivate ();
		next.Activate ();
	}

	/// <summary>
	/// Closes current and returns to its previous menu, which regains focus; with none recorded it
	/// does nothing.
	/// </summary>
	public void SwitchPreviousMenu (IMenuController current) {
		IMenuController previous = current.getPreviousMenu ();
		if (previous == null)
			return;
		current.Deactivate ();
		previous.Activate ();
		previous.IsFocus (true);
	}

	public void LoadScene (int buildIndex) {
		SceneManager.LoadScene (buildIndex);
	}
}
