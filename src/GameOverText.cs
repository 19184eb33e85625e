/*
 * Once its object is active, waits one second of level time, then activates the summary panel
 * GameOver chose and hides itself; hasStart limits this to once per instance.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class GameOverText : MonoBehaviour {
	private bool hasStart;
	void Update () {
		if (!hasStart && gameObject.activeSelf) {
			StartCoroutine(WaitAndDeactivate());
			hasStart = true;
		}
	}

	IEnumerator WaitAndDeactivate()
	{
		var activeEndTime = Time.timeSinceLevelLoad + 1f;
		while (Time.timeSinceLevelLoad < activeEndTime)
		{
			yield return 0;
		}
		DrawTexure.instanceDrawTexure.gameOverSummaryCurrent.gameObject.SetActive(true);
		gameObject.SetActive(false);
	}
}
