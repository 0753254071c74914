/*
 * Shows help pages one at a time: only the page whose index equals current stays active, so an
 * index past the end hides them all.
 */
using UnityEngine;

public class HelpController : MonoBehaviour {

	public GameObject[] pages;
	public static HelpController obj;
	int current;

	void Awake () {
		obj = this;
		HideHelp();
	}

	public void ShowHelp() {
		current = 0;
		ShowPage();
	}

	public void MoveNext() {
		current++;
		ShowPage();
	}

	public void HideHelp() {
		current = pages.Length;
		ShowPage();
	}

	void ShowPage() {
		for (int i = 0; i < pages.Length; i++)
			pages[i].SetActive(i == current);
	}
}
