/*
 * Slides and grows a tile over 0.1 s each: setPosition stores a target, animatePositionChange
 * starts the slide, and Update moves both progress values from 0 to 1.
 */
using UnityEngine;

public class TileAnimator : MonoBehaviour {

	const float duration = 0.1f;

	Vector3 from, to;
	bool hasTarget;
	float moved = 1, grown = 1;

	public void setPosition(Vector3 _from, Vector3 _to) {
		from = _from;
		to = _to;
		hasTarget = true;
	}

	public void animatePositionChange() {
		if (hasTarget) moved = 0;
		hasTarget = false;
	}

	public void entryAnimation() {
		grown = 0;
	}

	public bool isFinished() {
		return moved >= 1 && grown >= 1;
	}

	void Update () {
		if (moved < 1) {
			// At 1/60 s frames each step adds about 0.17, so a slide or grow-in takes about six
			// frames.
			moved = Mathf.Min(1, moved + Time.deltaTime / duration);
			transform.position = Vector3.Lerp(from, to, moved);
		}
		if (grown < 1) {
			grown = Mathf.Min(1, grown + Time.deltaTime / duration);
			transform.localScale = new Vector3(grown, grown, grown);
		}
	}
}
