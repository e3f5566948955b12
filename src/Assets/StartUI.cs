using UnityEngine;

public class StartUI : MonoBehaviour
{
	//获取当前挂载文件的组件 gettext 方便修改
	GUIText m_GUIText;

	//获取游戏管理器 方便设置状态
	GameManager m_GameManager;
	// Use this for initialization
	void Start ()
	{
		m_GUIText = gameObject.GetComponent<GUIText> ();
		m_GameManager = GameObject.Find ("GameManager").GetComponent<GameManager> ();
	}

	/// <summary>
	/// Raises the mouse down event.
	/// </summary>
	void OnMouseDown ()
	{
		// Switching to GAME hides this panel, resets timer and score, and starts spawning.
		Debug.Log ("Start");

		//文字颜色设置成红色
		m_GUIText.color = Color.red;

		//修改游戏状态为 game
		m_GameManager.SetGameState (GameManager.GameState.GAME);
	}
}
