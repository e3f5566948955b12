/*
 * Clicking this text turns it red and returns the game to the START state, showing the start panel
 * again.
 */
using UnityEngine;

public class ResetUI : MonoBehaviour
{
	GUIText m_GUIText;
	GameManager m_GameManager;

	// Use this for initialization
	void Start ()
	{
		m_GUIText = gameObject.GetComponent<GUIText> ();
		m_GameManager = GameObject.Find ("GameManager").GetComponent<GameManager> ();
	}

	void OnMouseDown ()
	{
		m_GUIText.color = Color.red;
		m_GameManager.SetGameState (GameManager.GameState.START);
	}
}
