using UnityEngine;

public class GunController : MonoBehaviour
{

	//核心炮transform组件
	Transform m_Transform;

	//z声明一条射线对象
	Ray ray;

	//声明一个射线碰撞检测器
	RaycastHit hit;

	//射线发射点
	Transform point_Transform;

	//线渲染器
	LineRenderer m_LineRenderer;

	//炮组件
	AudioSource m_AudioSource;

	//核心炮开始拖动
	bool canMove;

	//游戏管理器面板
	GameUI m_GameUI;

	void Awake ()
	{
		// Fetched in Awake, before GameManager.Start hides GameUI.
		m_GameUI = GameObject.Find ("GameUI").GetComponent<GameUI> ();
	}

	// Use this for initialization
	void Start ()
	{
		//初始化
		m_Transform = gameObject.GetComponent<Transform> ();
		point_Transform = m_Transform.FindChild ("Point");
		m_LineRenderer = point_Transform.gameObject.GetComponent<LineRenderer> ();
		m_AudioSource = gameObject.GetComponent<AudioSource> ();

	}

	//设置是否能够拖动
	public void SetCanMove (bool state)
	{
		canMove = state;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (canMove) {
			//点到哪里 相机发射一条射线
			ray = Camera.main.ScreenPointToRay (Input.mousePosition);

			// With no collider under the cursor, the gun and line keep their last pose.
			if (Physics.Raycast (ray, out hit)) {
				m_Transform.LookAt (hit.point);

				m_LineRenderer.SetPosition (0, point_Transform.position);
				m_LineRenderer.SetPosition (1, hit.point);

				//方便调试 画一条线
				Debug.DrawLine (point_Transform.position, hit.point, Color.red);

				//判断射线碰撞到的物体的tag标签为Target 并且鼠标点击事件被激活
				if (hit.collider.tag == "Target" && Input.GetMouseButtonDown (0) && hit.collider.GetComponent<Rigidbody> () == null) {

					//炮鸣音效
					m_AudioSource.Play ();

					//分数增加 更新面板
					m_GameUI.SetScore ();


					//获取该物体下的子类实例
					Transform[] t = hit.collider.GetComponent<Transform> ().parent.GetComponentsInChildren<Transform> ();
					// The parent and every child get a Rigidbody. The hit then cannot score again,
					// since only Rigidbody-free colliders count.
					foreach (Transform item in t) {
						//获取点击到的物体集合 并且添加刚体组件  让飞盘抛出去 受到重力的影响
						item.gameObject.AddComponent<Rigidbody> ();
					}

					//3秒后销毁，方便清除内存
					Destroy (hit.collider.GetComponent<Transform> ().parent.gameObject, 3.0f);
				}
			}
		}	
		
	}
}
