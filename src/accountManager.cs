using UnityEngine;

/// <summary>
/// Sits on the object tagged "ACM" and holds the player that the account server sent; the name stays
/// empty until one is received.
/// </summary>
public class accountManager : MonoBehaviour {
	public string recivedName = string.Empty;
	public int recivedScore;
	public int recivedRank;
}
