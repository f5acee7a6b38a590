/*
 * Shows the level's four dialogs: the pause dialog is shown or hidden by its flag, while each of
 * the other three methods only ever shows its own dialog.
 */
using UnityEngine;

// On the main camera: shows the level's dialogs.
public class GameDialogs : MonoBehaviour {
	public GameObject pausedDialog;
	public GameObject timesUpDialog;
	public GameObject successDialog;
	public GameObject failedDialog;

	public void Dia_Paused (bool show) {
		pausedDialog.SetActive(show);
	}

	public void Dia_TimesUp () {
		timesUpDialog.SetActive(true);
	}

	public void Dia_Success () {
		successDialog.SetActive(true);
	}

	public void Dia_Failed () {
		failedDialog.SetActive(true);
	}
}
