using UnityEngine;

public class GameUI : MonoBehaviour
{

	//定义两个变量 一个时间 一个分数文本
	GUIText m_time;
	GUIText m_score;

	Transform m_Transform;

	//分数数值
	int score = 0;

	//时间
	float gameTime = 20.0f;

	//游戏管理器
	GameManager m_GameManager;

	//飞盘生成器
	FeiPanController m_FeiPanController;

	//结束界面
	EndUI m_EndUI;

	/// <summary>
	/// UIdata重置
	/// </summary>
	public void DataReset ()
	{
		gameTime = 20.0f;
		score = 0;
	}

	void Awake ()
	{
		// Looked up in Awake while EndUI is still active; once GameManager.Start hides it,
		// GameObject.Find would miss it.
		m_EndUI = GameObject.Find ("EndUI").GetComponent<EndUI> ();
	}

	// Use this for initialization
	void Start ()
	{
		//获取该脚本挂载的Gameobject的组件Transform
		m_Transform = gameObject.GetComponent<Transform> ();

		//获取2个子物体的的gametime autoShow的组件text
		m_time = m_Transform.FindChild ("time").GetComponent<GUIText> ();
		m_score = m_Transform.FindChild ("score").GetComponent<GUIText> ();

		//获取游戏管理器组件
		m_GameManager = GameObject.Find ("GameManager").GetComponent<GameManager> ();

		//获取飞盘控制器组件
		m_FeiPanController = GameObject.Find ("GameManager").GetComponent<FeiPanController> ();
	}

	//数值改变 分数增加 并且设置好分数文本
	public void SetScore ()
	{
		score++;
		m_score.text = "分数：" + score + "分";
	}

	// Update is called once per frame
	void Update ()
	{
		//如果游戏状态是gmae
		if (m_GameManager.GetGameState ()) {
			//数值减去本帧经过的时间
			gameTime -= Time.deltaTime;

			//更新当前数值
			m_time.text = "时间:" + gameTime + "秒";

			//如果数值为0 将分数重置为0 停止生成飞盘 游戏状态设置为ENd 游戏结束界面设置分数
			if (gameTime <= 0) {
				// Only the label shows 0; the real score still goes to EndUI below and is cleared
				// by DataReset.
				m_score.text = "分数：" + 0 + "分";

				m_FeiPanController.StopCreateFeiPan ();
				// After END, GetGameState is false, so this block runs once per round.
				m_GameManager.SetGameState (GameManager.GameState.END);

				m_EndUI.SetScore (score);
			}
		}
	}
}
