/*
 * Base effect component; restart sets the active flag, stop clears it.
 */
using UnityEngine;

public class EffectTool : MonoBehaviour {
	public bool active = true;
	
	virtual public void restart() {
		active = true;
	}
	
	virtual public void stop() {
		active = false;
	}
}
