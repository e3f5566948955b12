using UnityEngine;

public class EndUI : MonoBehaviour
{
	private Transform m_Transform;
	GUIText m_GUIText_Score;

	// Use this for initialization
	void Awake ()
	{
		m_Transform = gameObject.GetComponent<Transform> ();
		// Runs in Awake, before GameManager.Start hides this panel; needs a child named score.
		m_GUIText_Score = m_Transform.FindChild ("score").gameObject.GetComponent<GUIText> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void SetScore (int score)
	{
		m_GUIText_Score.text = "总分数：" + score;
	}
}
