/*
 * Runs a soundboard scene. Start records each button's resting position, wires each button to a
 * handler on this component, then plays a timed intro coroutine that reveals the title art and
 * finally the start button. OnStart slides the menu out and the soundboard in. Each button handler
 * finds its GameButton under m_Buttons and runs ActivateButton, which plays the button's clip and
 * gives it a short sideways kick. All sounds go through PlaySound on the one AudioSource, so a new
 * clip replaces whatever was playing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable()]
public class Game : DTMonoBehaviour {	
	/// <summary>
	/// Parent transform whose children are looked up by exact name in each OnButton handler below.
	/// </summary>
	public Transform m_Buttons;
	/// <summary>
	/// Every entry must also carry a UIActionBtn, since Start casts the result of GetComponent and
	/// uses it without a null check.
	/// </summary>
	public GameButton[] m_AllButtons;
	
	public GameObject m_Soundboard;
	public GameObject m_Menu;
	public GameObject m_Presents;
	public GameObject m_Creepo;
	public GameObject m_Picture;
	public GameObject m_Picture2;
	public GameObject m_PictureButton;
	public GameObject m_Circle;
	public GameObject m_Garnetia;
	
	public UIActionBtn m_StartButton;
	/// <summary>
	/// Full-screen cover whose material alpha is forced to 1 and then faded to 0 at the start of
	/// the intro.
	/// </summary>
	public GameObject m_BlackScreen;

	public AudioClip m_AmbianceSound;
	public AudioClip m_ImpactSound;
	public AudioClip m_Impact2Sound;
	public AudioClip m_CreepoSound;
	public AudioClip m_StartSound;
	public AudioClip m_WooshSound;

	// Initialization
	public virtual void Start() {
		// Go through all of the buttons and get ready to fire the events
		foreach ( GameButton button in m_AllButtons ) {
			// The resting local position is saved before any tween runs, because ActivateButton
			// always returns the button to this stored value rather than to wherever it currently
			// sits.
			button.m_vLocation = button.transform.localPosition;
			UIActionBtn b = (UIActionBtn)button.GetComponent(typeof(UIActionBtn));
			// The callback targets this component, and the method name is "On" plus the object's
			// name: an object named "ButtonHi" maps to OnButtonHi below. Any new button in
			// m_AllButtons needs a handler with exactly that name.
			b.scriptWithMethodToInvoke = this;
			// annoying that GameObject.name didn't immediately work on button.gameObject.name
			b.methodToInvoke = "On" + button.gameObject.name;
		}
		// Start the intro
		StartCoroutine(StartIntro());
	}
	
	// Intro sequence
	public virtual IEnumerator StartIntro() {
		// Deactivate all of the things
		m_Presents.SetActive(false);
		m_Creepo.SetActive(false);
		m_Garnetia.SetActive(false);
		m_Picture.SetActive(false);
		m_Picture2.SetActive(false);
		m_PictureButton.SetActive(false);
		m_Circle.SetActive(false);
		// The start button stays hidden until the jingle has played, so OnStart cannot fire
		// partway through the intro.
		m_StartButton.gameObject.SetActive(false);
		
		// Set the soundboard off the screen to start
		
		Vector3 position = m_Soundboard.transform.position;
		// Parks the soundboard at world x 170. OnStart later moves it to 0 and the menu to -170,
		// so the two panels swap with one 170-unit shift.
		position.x = 170;
		m_Soundboard.transform.position = position;
		
		// Fire up the little blackout screen
		m_BlackScreen.SetActive(true);
		// Color is a struct, so the copy is changed and assigned back. Alpha 1 makes the screen
		// fully opaque before the fade starts.
		Color color = m_BlackScreen.renderer.material.color;
		color.a = 1;
		m_BlackScreen.renderer.material.color = color;
		iTween.FadeTo(m_BlackScreen, iTween.Hash("alpha", 0, "time", 0.5f, "easetype", iTween.EaseType.linear));
		// The wait matches the 0.5 s fade, so the next step begins as the screen becomes clear.
		yield return new WaitForSeconds(0.5f);
		
		// Fire the Presents
		m_Presents.SetActive(true);
		PlaySound(m_ImpactSound);
		// Timeline so far: fade 0 to 0.5 s, Presents at 0.5 s, and the next group at 1.5 s.
		yield return new WaitForSeconds(1);
		
		// Fire the enthusiasts
		m_Creepo.SetActive(true);
		m_Garnetia.SetActive(true);
		PlaySound(m_ImpactSound);
		m_Picture.SetActive(true);
		m_PictureButton.SetActive(true);
		m_Circle.SetActive(true);
		
		// Shrink, and reveal
		Vector3 scale = m_Circle.transform.localScale;
		// Only x and y are shrunk to 5 percent; z keeps its value.
		scale.x = 0.05f;
		scale.y = 0.05f;
		m_Circle.transform.localScale = scale;
		// Grows the circle back to 1 on x and y over 0.5 s, whatever its scale was before.
		iTween.ScaleTo(m_Circle, iTween.Hash("x", 1, "y", 1, "time", 0.5f, "easetype", iTween.EaseType.easeOutQuart));
		PlaySound(m_WooshSound);
		yield return new WaitForSeconds(0.5f);
		
		// Jingle
		PlaySound(m_CreepoSound);
		// After this 1.5 s wait the start button appears at about 3.5 s (0.5 + 1 + 0.5 + 1.5),
		// together with the final impact sound.
		yield return new WaitForSeconds(1.5f);
		m_StartButton.gameObject.SetActive(true);
		
		// SMASH
		PlaySound(m_Impact2Sound);
	}
	
	// On each frame.
	public virtual void Update() {
		// Exit out
		if ( Input.GetKeyDown(KeyCode.Escape) )
			Application.LoadLevel("ChartboostOutro");
	}
	
	// Start the menu and game
	public virtual void OnStart() {
		// They pushed start! Exit out of the menu and go to the game.
		PlaySound(m_StartSound);
		
		// Bring in the game and go away from the menu
		iTween.MoveTo(m_Menu, iTween.Hash("x", -170, "time", 0.5f, "easetype", iTween.EaseType.easeInQuad));
		// Both moves use world x (no "islocal"), run for 0.5 s and use the same easing, so the
		// menu and the soundboard travel together.
		iTween.MoveTo(m_Soundboard, iTween.Hash("x", 0, "time", 0.5f, "easetype", iTween.EaseType.easeInQuad));
		
		// Disable this stuff so it isn't super annoying
		m_StartButton.controlIsEnabled = false;
		
		// Wiggle the start button while it fades
		iTween.ScaleFrom(m_StartButton.gameObject, iTween.Hash("x", 0.5f, "y", 0.5f, "time", 0.5f, "easetype", iTween.EaseType.easeOutQuad));
	}
	
	// Horrible piece of shit, but I didn't expect to need this many buttons, so here's what we're gonna do.
	public virtual void OnTheGarneTia() {
		// Plays the start sound and then opens an external page in the system browser. Both this
		// handler and OnLike follow the same "On" plus object-name rule set up in Start.
		PlaySound(m_StartSound);
		Application.OpenURL("http://www.youtube.com/user/thegarnetia");
	}
	public virtual void OnLike() {
		PlaySound(m_StartSound);
		Application.OpenURL("http://www.facebook.com/pages/Internet-Creepo-Soundboard/000000000000000");
	}
	
	// 1
	public virtual void OnButtonHi() { StartCoroutine(ActivateButton((GameButton)m_Buttons.Find("ButtonHi").GetComponent(typeof(GameButton)))); }
	public virtual void OnButtonHey() { StartCoroutine(ActivateButton((GameButton)m_Buttons.Find("ButtonHey").GetComponent(typeof(GameButton)))); }
	public virtual void OnButtonWhyHelloThere() { StartCoroutine(ActivateButton((GameButton)m_Buttons.Find("ButtonWhyHelloThere").GetComponent(typeof(GameButton)))); }
	public virtual void OnButtonHowAreYou() { StartCoroutine(ActivateButton((GameButton)m_Buttons.Find("ButtonHowAreYou").GetComponent(typeof(GameButton)))); }
	public virtual void OnButtonHowsItGoing() { StartCoroutine(ActivateButton((GameButton)m_Buttons.Find("ButtonHowsItGoing").GetComponent(typeof(GameButton)))); }
	public virtual void OnButtonWhatsGoingOn() { StartCoroutine(ActivateButton((GameButton)m_Buttons.Find("ButtonWhatsGoingOn").GetComponent(typeof(GameButton)))); }
	
	// 2
	public virtual void OnButtonYes() { StartCoroutine(ActivateButton((GameButton)m_Buttons.Find("ButtonYes").GetComponent(typeof(GameButton)))); }
	public virtual void OnButtonMaybe() { StartCoroutine(ActivateButton((GameButton)m_Buttons.Find("ButtonMaybe").GetComponent(typeof(GameButton)))); }
	public virtual void OnButtonReally() { StartCoroutine(ActivateButton((GameButton)m_Buttons.Find("ButtonReally").GetComponent(typeof(GameButton)))); }
	public virtual void OnButtonYeah() { StartCoroutine(ActivateButton((GameButton)m_Buttons.Find("ButtonYeah").GetComponent(typeof(GameButton)))); }
	public virtual void OnButtonExcellent() { StartCoroutine(ActivateButton((GameButton)m_Buttons.Find("ButtonExcellent").GetComponent(typeof(GameButton)))); }
	public virtual void OnButtonMmmm() { StartCoroutine(ActivateButton((GameButton)m_Buttons.Find("ButtonMmmm").GetComponent(typeof(GameButton)))); }
	
	// 3
	public virtual void OnButtonAlright() { StartCoroutine(ActivateButton((GameButton)m_Buttons.Find("ButtonAlright").GetComponent(typeof(GameButton)))); }
	public virtual void OnButtonWhat() { StartCoroutine(ActivateButton((GameButton)m_Buttons.Find("ButtonWhat").GetComponent(typeof(GameButton)))); }
	public virtual void OnButtonYolo() { StartCoroutine(ActivateButton((GameButton)m_Buttons.Find("ButtonYolo").GetComponent(typeof(GameButton)))); }
	public virtual void OnButtonNo() { StartCoroutine(ActivateButton((GameButton)m_Buttons.Find("ButtonNo").GetComponent(typeof(GameButton)))); }
	public virtual void OnButtonWho() { StartCoroutine(ActivateButton((GameButton)m_Buttons.Find("ButtonWho").GetComponent(typeof(GameButton)))); }
	public virtual void OnButtonSwag() { StartCoroutine(ActivateButton((GameButton)m_Buttons.Find("ButtonSwag").GetComponent(typeof(GameButton)))); }
	
	// 4
	public virtual void OnButtonYourName() { StartCoroutine(ActivateButton((GameButton)m_Buttons.Find("ButtonYourName").GetComponent(typeof(GameButton)))); }
	public virtual void OnButtonYourDaddy() { StartCoroutine(ActivateButton((GameButton)m_Buttons.Find("ButtonYourDaddy").GetComponent(typeof(GameButton)))); }
	public virtual void OnButtonOrderAPizza() { StartCoroutine(ActivateButton((GameButton)m_Buttons.Find("ButtonOrderAPizza").GetComponent(typeof(GameButton)))); }
	public virtual void OnButtonLiveAlone() { StartCoroutine(ActivateButton((GameButton)m_Buttons.Find("ButtonLiveAlone").GetComponent(typeof(GameButton)))); }
	public virtual void OnButtonSurvey() { StartCoroutine(ActivateButton((GameButton)m_Buttons.Find("ButtonSurvey").GetComponent(typeof(GameButton)))); }
	public virtual void OnButtonFacebook() { StartCoroutine(ActivateButton((GameButton)m_Buttons.Find("ButtonFacebook").GetComponent(typeof(GameButton)))); }
	
	// 5
	public virtual void OnButtonFridgeRunning() { StartCoroutine(ActivateButton((GameButton)m_Buttons.Find("ButtonFridgeRunning").GetComponent(typeof(GameButton)))); }
	public virtual void OnButtonMySpace() { StartCoroutine(ActivateButton((GameButton)m_Buttons.Find("ButtonMySpace").GetComponent(typeof(GameButton)))); }
	public virtual void OnButtonMan() { StartCoroutine(ActivateButton((GameButton)m_Buttons.Find("ButtonMan").GetComponent(typeof(GameButton)))); }
	public virtual void OnButtonBest() { StartCoroutine(ActivateButton((GameButton)m_Buttons.Find("ButtonBest").GetComponent(typeof(GameButton)))); }
	public virtual void OnButtonFuture() { StartCoroutine(ActivateButton((GameButton)m_Buttons.Find("ButtonFuture").GetComponent(typeof(GameButton)))); }
	public virtual void OnButtonCreepo() { StartCoroutine(ActivateButton((GameButton)m_Buttons.Find("ButtonCreepo").GetComponent(typeof(GameButton)))); }

	
	// 6
	public virtual void OnButtonRobert() { StartCoroutine(ActivateButton((GameButton)m_Buttons.Find("ButtonRobert").GetComponent(typeof(GameButton)))); }
	public virtual void OnButtonChris() { StartCoroutine(ActivateButton((GameButton)m_Buttons.Find("ButtonChris").GetComponent(typeof(GameButton)))); }
	public virtual void OnButtonMarilyn() { StartCoroutine(ActivateButton((GameButton)m_Buttons.Find("ButtonMarilyn").GetComponent(typeof(GameButton)))); }
	public virtual void OnButtonGangnam() { StartCoroutine(ActivateButton((GameButton)m_Buttons.Find("ButtonGangnam").GetComponent(typeof(GameButton)))); }
	public virtual void OnButtonBed() { StartCoroutine(ActivateButton((GameButton)m_Buttons.Find("ButtonBed").GetComponent(typeof(GameButton)))); }
	public virtual void OnButtonStalk() { StartCoroutine(ActivateButton((GameButton)m_Buttons.Find("ButtonStalk").GetComponent(typeof(GameButton)))); }
	
	// 7
	public virtual void OnButtonSmell() { StartCoroutine(ActivateButton((GameButton)m_Buttons.Find("ButtonSmell").GetComponent(typeof(GameButton)))); }
	public virtual void OnButtonUnderwear() { StartCoroutine(ActivateButton((GameButton)m_Buttons.Find("ButtonUnderwear").GetComponent(typeof(GameButton)))); }
	public virtual void OnButtonIreland() { StartCoroutine(ActivateButton((GameButton)m_Buttons.Find("ButtonIreland").GetComponent(typeof(GameButton)))); }
	public virtual void OnButtonPhone() { StartCoroutine(ActivateButton((GameButton)m_Buttons.Find("ButtonPhone").GetComponent(typeof(GameButton)))); }
	public virtual void OnButtonAct() { StartCoroutine(ActivateButton((GameButton)m_Buttons.Find("ButtonAct").GetComponent(typeof(GameButton)))); }
	
	// 8
	public virtual void OnButtonSkin() { StartCoroutine(ActivateButton((GameButton)m_Buttons.Find("ButtonSkin").GetComponent(typeof(GameButton)))); }
	public virtual void OnButtonMouth() { StartCoroutine(ActivateButton((GameButton)m_Buttons.Find("ButtonMouth").GetComponent(typeof(GameButton)))); }
	public virtual void OnButtonTaste() { StartCoroutine(ActivateButton((GameButton)m_Buttons.Find("ButtonTaste").GetComponent(typeof(GameButton)))); }
	
	// Activates a button
	public virtual IEnumerator ActivateButton(GameButton button ) {
		// End whatever animation it is doing
		iTween.Stop(button.gameObject);
		// Stopping the tween first cancels a slide that is still running, so a fast second press
		// restarts the motion. The 0.1 s pause delays both the sound and the kick.
		yield return new WaitForSeconds(0.1f);
		
		PlaySound(button.m_Sound);
		// Start iTween
		Vector3 position = button.transform.localPosition;
		// The kick is computed from the stored m_vLocation, not the current position. With a rest
		// x of 10 the button jumps to 13 and eases back to 10, so repeated presses never drift.
		position.x = button.m_vLocation.x + 3;
		button.transform.localPosition = position;
		// "islocal" keeps the tween in the same local space that m_vLocation was recorded in.
		iTween.MoveTo(button.gameObject, iTween.Hash("x", button.m_vLocation.x, "time", 0.4f, "islocal", true, "easetype", iTween.EaseType.easeOutQuad));
	}
	
	// EL SOUNDO
	public virtual void PlaySound (AudioClip clip) {
		// Uses the AudioSource on this GameObject. Assigning a clip and calling Play restarts
		// playback, so only the latest clip is heard.
		audio.clip = clip;
		audio.Play();
	}
	
	// Button for the picture
	public virtual void OnButtonPicture() {
		// The choice depends only on m_Picture's state: if it is shown, the second picture
		// replaces it; otherwise m_Picture is shown and m_Picture2 is hidden.
		if ( m_Picture.activeSelf ) {
			m_Picture.SetActive(false);
			m_Picture2.SetActive(true);
		} else {
			m_Picture.SetActive(true);
			m_Picture2.SetActive(false);
		}
	}
}
