/*
 * Spawns batches of three prefab copies on a timer between StartCreateFeiPan and StopCreateFeiPan.
 */
using UnityEngine;

public class FeiPanController : MonoBehaviour
{
	public GameObject prefab_FeiPan;

	public void StartCreateFeiPan ()
	{
		InvokeRepeating ("CreateFeiPan", 1, 1.5f);
	}

	public void StopCreateFeiPan ()
	{
		CancelInvoke ();
		Debug.Log ("StartCreateFeiPan");
	}

	void CreateFeiPan ()
	{
		Debug.Log (1);
		for (int i=0; i < 3; i++) {
			// Each copy lands in a box: x from -6 to 6, y from 1 to 4, z from 7 to 13.
			Vector3 fei_pos = new Vector3 (Random.Range (-6.0f, 6.0f), Random.Range (1.0f, 4.0f), Random.Range (7.0f, 13.0f));

			Instantiate (prefab_FeiPan, fei_pos, Quaternion.identity);

		}
	}
}
