/*
 * Holds the current game state and, on each change, switches panels, music, the spawner and the
 * gun; GetGameState reports only whether play is running. Start looks up the panels and
 * components, so SetGameState must not run before Start.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
	public enum GameState
	{
		START,
		GAME,
		END
	}

	GameState gameState = GameState.START;

	//定义三个Gameobject类 存start面板，game面板，end面板
	GameObject startUI;
	GameObject gameUI;
	GameObject endUI;

	//定义游戏开始音效
	AudioSource m_AudioSource;

	//飞盘生成器
	FeiPanController m_FeiPanController;

	//核心炮
	GunController m_GunController;
	
	// Use this for initialization
	void Start ()
	{
		startUI = GameObject.Find ("StartUI");
		gameUI = GameObject.Find ("GameUI");
		endUI = GameObject.Find ("EndUI");

		m_AudioSource = gameObject.GetComponent<AudioSource> ();

		m_FeiPanController = gameObject.GetComponent<FeiPanController> ();

		m_GunController = GameObject.Find ("Gun").GetComponent<GunController> ();

		// GameObject.Find only returns active objects, so all three panels must be active in the
		// scene when Start runs; two of them are hidden here afterwards.
		gameUI.SetActive (false);
		endUI.SetActive (false);
	}


	//设置状态
	public void SetGameState (GameState gameState)
	{
		this.gameState = gameState;
		if (gameState == GameState.GAME) {
			//切换到游戏面板
			startUI.SetActive (false);
			gameUI.SetActive (true);

			//重新设定UI数值
			gameUI.GetComponent<GameUI> ().DataReset ();

			//播放游戏背景音乐
			m_AudioSource.Play ();

			//生成出飞盘
			m_FeiPanController.StartCreateFeiPan ();

			//炮可以开始移动了
			m_GunController.SetCanMove (true);
		} else if (gameState == GameState.END) {
			m_AudioSource.Stop ();

			m_GunController.SetCanMove (false);

			gameUI.SetActive (false);
			endUI.SetActive (true);
		} else if (gameState == GameState.START) {
			startUI.SetActive (true);
			gameUI.SetActive (false);
			endUI.SetActive (false);
		}
	}

	/// <summary>
	/// Gets游戏状态
	/// </summary>
	/// <returns><c>true</c>, if the game is running, <c>false</c> otherwise.</returns>
	public bool GetGameState ()
	{
		// START and END both give false.
		if (gameState == GameState.GAME) {
			return true;
		}
		return false;
	}
}
