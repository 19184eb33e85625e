/*
 * Serves as a game-over summary panel whose fields GameOver writes. When it is flagged as a new
 * record and active, it waits half a second of level time, then shows confetti and the score and
 * plays the record sound, once per instance.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class GameOverScreenController : MonoBehaviour {
	public Text timeSurvived;
	public Text Score;
	public Text PersonalBest;
	public float seconds;
	public Text NoTime;
	public Image NoBoost;
	public Image NoLives;
	public GameObject Confeti;
	public bool isNewRecord;
	private bool hasStart;

	void Update () {
		if (!hasStart && isNewRecord && gameObject.activeSelf) {
			StartCoroutine(ShowRecordAfterDelay());
			hasStart = true;
		}
	}

	IEnumerator ShowRecordAfterDelay()
	{

		var activeEndTime = Time.timeSinceLevelLoad + 0.5f;
		while (Time.timeSinceLevelLoad < activeEndTime)
		{
			yield return 0;
		}
		Confeti.gameObject.SetActive (true);
		Score.gameObject.SetActive(true);
		if (DrawTexure.instanceDrawTexure.audioCtrl != null)
		{
			DrawTexure.instanceDrawTexure.audioCtrl.playNewRecordSound();
		}
	}
}
