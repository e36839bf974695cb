using UnityEngine;

/// <summary>
/// One per ammo type; the first also holds the three buttons that Hunter lights for the chosen type.
/// </summary>
public class ammuButtons : MonoBehaviour {
	public int ammuCount;
	public UIButton[] uiAmmuButtons;

	public void ChangeAmmuCount(int change) {
		ammuCount += change;
	}
}
