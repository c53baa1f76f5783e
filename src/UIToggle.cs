/*
 * Pressing the 0 key adds 22 gems to the loaded save and writes it, provided GameManager and its
 * save exist.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIToggle : MonoBehaviour
{
	void Update()
	{
		GetInput();
	}

	void GetInput()
	{
		if(Input.GetKeyDown(KeyCode.Alpha0) && GameManager.Instance != null && GameManager.Instance.getSave != null)
		{
			GameManager.Instance.getSave.GainGems(22);
			LoadSaveUtility.Save(GameManager.Instance.getSave);
		}
	}
}
