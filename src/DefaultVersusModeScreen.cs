using UnityEngine;
using UnityEngine.UI;

public class DefaultVersusModeScreen : VersusModeScreen {
	
	public AudioClip onLoadSound;
	public AudioClip music;
	public AudioClip selectSound;
	public AudioClip cancelSound;
	public AudioClip moveCursorSound;
	public bool stopPreviousSoundEffectsOnLoad;
	public float delayBeforePlayingMusic = 0.1f;
	
	// FixedUpdate is called once per cycle before the engine updates the physics (this method is totally independent from the render)
	public override void DoFixedUpdate () {
		base.DoFixedUpdate();
		
		// The method below takes care of the navigation system and it's built to adpat regardless of using joystick, button, arrows or a mixture of them
		// (for example: joystick + buttons + arrows or joystick + H/V arrows + D PAD arrow or a totally customized method of your choice)
		this.DefaultNavigationSystem(moveCursorSound, selectSound, cancelSound, GoToMainMenu);
	}
	
	public override void OnShow () {
		base.OnShow();
		
		// Highlights the first selectable option so keyboard and joystick navigation has a
		// starting point.
		this.HighlightOption(this.FindFirstSelectable(), null);
		
		if (music != null) {
			UFE.DelayLocalAction (delegate {
				UFE.PlayMusic (music);
			}, delayBeforePlayingMusic);
		}
		
		// This runs before the delayed onLoadSound, so the new screen's own sound is not stopped.
		if (stopPreviousSoundEffectsOnLoad) {
			UFE.StopSounds();
		}
		
		if (onLoadSound != null) {
			UFE.DelayLocalAction (delegate {
				
				UFE.PlaySound (onLoadSound);

			}, delayBeforePlayingMusic);
		}
	}
}
