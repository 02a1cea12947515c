/*
 * Runs a picture-selection gallery scene. On start it marks a fixed set of pictures as unlocked in
 * PlayerPrefs, shows each picture's completed marker, hides the "Kupi" overlay on unlocked
 * pictures, and may show an interstitial ad. Update turns a press into a drag offset for a
 * scrollable panel; a release on a picture without vertical movement becomes a choice, saved under
 * PlayerPrefs "NazivSlike". A picture that still shows its overlay asks for a video, and
 * ActivatePhoto unlocks a picture afterwards. Any other choice goes to CallIntro's options panel,
 * or straight to GamePage when it matches "Staza". Other scenes share this state through
 * PlayerPrefs and static flags.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Advertisements;


public class GalleryScene : MonoBehaviour
{



	public float vreme;


	private bool allBack = false, movepage = false;
	
	/// <summary>
	/// Replaced with a fresh value on every press before the raycast, so a miss cannot leave the
	/// previous hit behind.
	/// </summary>
	private RaycastHit hitInfo = new RaycastHit();
	public bool bMouseSwipe = false;
	/// <summary>
	/// Screen positions at press and release; if their y values differ by more than 2 pixels, the
	/// release counts as a drag rather than a tap.
	/// </summary>
	public Vector3 mousePocPos, mouseZavPos;
	GameObject trans;
	public int count = 0;
	/// <summary>
	/// Set to 0 on each press, on a release that hit nothing, and at the end of every handled
	/// release.
	/// </summary>
	public static float canScroll = 0;
	/// <summary>
	/// Read once in Start: if true, it is cleared and PodesiScenu.ProCall runs.
	/// </summary>
	public static bool Kupi = false;
	/// <summary>
	/// Read and cleared by proveriPobedu shortly after the scene starts.
	/// </summary>
	public static bool Pobeda = false;
	public static bool PobedaX = false;
	private float startLerp = 0.0f;
	private bool startNow = false;
	public int broj = -1;
	/// <summary>
	/// imeObjekta holds the name of the object hit on press until release, and " " means nothing
	/// was hit. imeSlikeOtkljucane names the picture ActivatePhoto should unlock, and "empty" tells
	/// it to pick the first still-locked picture.
	/// </summary>
	public string imeObjekta = " ", imeSlikeOtkljucane = "empty";
	public int values = 32;
	public bool bUp = true;
	/// <summary>
	/// Difference between a panel's position and the world point under the press; only the mouse's
	/// y (x for "slajder") comes from the pointer.
	/// </summary>
	public Vector3 offset = Vector3.zero;
	private float rotationAngle = 0f;
	private Quaternion startRotationPos;
	public bool ActivePageMove = false, rollNow = false;

	string objName = " ";

	public int backChange = -1;

    public GameObject startOptions;

	/// <summary>
	/// Overwritten with 1 in every Start.
	/// </summary>
	public static float brojOtkljucanih = 3;
	public static List<Sprite> SlikeizTelefona = new List<Sprite>();

	/// <summary>
	/// Set by the picture switch in Update: true exactly when the picture after the chosen one is
	/// in the overlay-checked group (7–12, 19–24, 31–35). For example, slika11 gives true and
	/// slika12 gives false.
	/// </summary>
	public static bool nextZakljucan = false;
	private int brojUcitanihSlika = 0;

	/// <summary>
	/// Each object's name is its PlayerPrefs key; the value "otkljucan" means unlocked, and a
	/// missing key reads as "zakljucan".
	/// </summary>
	public List<GameObject> zakljucaneSlike = new List<GameObject>();

    public GameObject ProButton, playDugme;

	/// <summary>
	/// Prefix that, with a number, forms both picture object names and their PlayerPrefs keys, e.g.
	/// "slika13".
	/// </summary>
	string nazivSlike = "slika";



    void Start()
	{
        Debug.Log("start reklama");

		AD_tools ad = GameObject.Find("_init").GetComponent<AD_tools>();

		// On the very first entry the key is missing and reads "No", so no ad runs. On later
		// entries the interstitial shows only when "Preskoci_Interstitial_Home" was already "No",
		// and the key is then set to "No" for the next entry.
		if (PlayerPrefs.GetString ("PrviUlazReklama", "No") == "No") {
			PlayerPrefs.SetString ("PrviUlazReklama", "No");
		} else {
			if (PlayerPrefs.GetString ("Preskoci_Interstitial_Home", "Yes") == "No") {
				Adtools_3.showInterstitial ("BackToHome");
			}

			PlayerPrefs.SetString ("Preskoci_Interstitial_Home", "No");
		}




		// Writes "otkljucan" for slika1–6, 13–18, 25–30 and 36 by jumping over the overlay-checked
		// ranges. At i = 7 the jump gives 13, at 19 it gives 25, and at 31 it gives 36, which is
		// written once before i++ ends the loop.
		for(int i = 1; i <= 35; i++)
		{
			if(i == 7 || i == 19 || i == 31)
			{
				if(i != 31)
					i = i + 6;
				else
					i = i + 5;
			}
			PlayerPrefs.SetString(nazivSlike + i.ToString(), "otkljucan");		
		}

        // Runs after the seeding loop so the markers and overlays already reflect the keys just
        // written. Each slika1–slika35 must be present with a "Presao" child.
        OsveziPredjene();
		
		ProveriOtkljucane();
		
		Input.multiTouchEnabled = false;
		Resize.InitSize();
		count = 0;
		
        // Re-enables the picture and button colliders, which CallIntro may have turned off.
        if (!Application.isWebPlayer) setP(true);
        brojOtkljucanih = 1;
		
		// When a purchase flag arrives, a pending phone-image flag is dropped before ProCall runs
		// below.
		if (Kupi)
			if (PodesiScenu.SetPhoneImage)
				{
					Debug.Log("-----> GalleryScene 120");
					PodesiScenu.SetPhoneImage = false;
				}
		
		
		if(Kupi)
		{
			Kupi = false;
			
			GameObject.Find("SetSettings").GetComponent<PodesiScenu>().ProCall();
		}

		// The short delay lets the rest of the scene start before the win check and the hiding of
		// "Maska2".
		StartCoroutine(proveriPobedu(0.1f));

		// Places the play button at order 12 on the "slika4" layer so it draws over pictures
		// sorted on that layer.
		playDugme.GetComponent<Renderer> ().sortingLayerName = "slika4";
		playDugme.GetComponent<Renderer> ().sortingOrder = 12;
	}

	/// <summary>
	/// Waits time seconds, then consumes Pobeda. If the picture saved in "NazivSlike" is found in
	/// the scene, it either clears the phone-image flag or reopens the options panel through
	/// CallIntro. "Maska2" is switched off in every case, so it must still be active for
	/// GameObject.Find to reach it.
	/// </summary>
	IEnumerator proveriPobedu(float time)
	{
		yield return new WaitForSeconds (time);
		if (Pobeda) {
			Pobeda = false;
			Debug.Log ("!!!!!! 4!" + PlayerPrefs.GetString ("NazivSlike", "1"));
			if (GameObject.Find ("slika" + PlayerPrefs.GetString ("NazivSlike", "1")) != null) {
				if (PodesiScenu.SetPhoneImage) {
					Debug.Log ("Pobeda sa slikom iz telefona");
					PodesiScenu.SetPhoneImage = false;
				} else
					CallIntro ();
			}
		}
		GameObject.Find ("Maska2").SetActive (false);
	}

	// Update is called once per frame
	void Update()
	{
		
		// Presses are ignored while an ad is showing. A press stores its start point and hit name,
		// then computes a drag offset for whichever scrollable panel or panel child was hit.
		if (Input.GetMouseButtonDown (0) && !Advertisement.isShowing) {
			mousePocPos = Input.mousePosition;
			canScroll = 0;
			imeObjekta = " ";
			vreme = 0;
			mousePocPos = Input.mousePosition;
			bMouseSwipe = true;
			hitInfo = new RaycastHit ();
			if (Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hitInfo)) {
				Debug.Log (hitInfo.transform.name);
				imeObjekta = hitInfo.transform.name;
				// Pictures ("slika") count as grabbing their container "down", and
				// "level"/"moreGames" hits count as grabbing the parent of their panel, so
				// touching an item drags the whole list.
				if (imeObjekta.Contains ("AboutBack")) {
					offset = GameObject.Find ("AboutBack").transform.position -
					Camera.main.ScreenToWorldPoint (new Vector3 (GameObject.Find ("AboutBack").transform.position.x, Input.mousePosition.y, GameObject.Find ("AboutBack").transform.position.z));
				}

				if (imeObjekta.Contains ("down") || imeObjekta.Contains ("slika")) {
					offset = GameObject.Find ("down").transform.position -
					Camera.main.ScreenToWorldPoint (new Vector3 (GameObject.Find ("down").transform.position.x, Input.mousePosition.y, GameObject.Find ("down").transform.position.z));
				}

				// The slider is the only horizontal drag: the object's y is kept and the mouse's x
				// is used instead.
				if (imeObjekta == "slajder") {
					Debug.Log ("Slide");
					offset = GameObject.Find ("slajder").transform.position -
					Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, GameObject.Find ("slajder").transform.position.y, GameObject.Find ("slajder").transform.position.z));
				}

				if (imeObjekta == "GalleryLevels" || imeObjekta.Contains ("level")) {
					offset = GameObject.Find ("GalleryLevels").transform.parent.position -
					Camera.main.ScreenToWorldPoint (new Vector3 (GameObject.Find ("GalleryLevels").transform.parent.position.x, Input.mousePosition.y, GameObject.Find ("GalleryLevels").transform.parent.position.z));
				}
				if (imeObjekta == "Backgrounds") {
					offset = GameObject.Find ("Backgrounds").transform.parent.position -
					Camera.main.ScreenToWorldPoint (new Vector3 (GameObject.Find ("Backgrounds").transform.parent.position.x, Input.mousePosition.y, GameObject.Find ("Backgrounds").transform.parent.position.z));
				}

				if (imeObjekta == "MoreGames" || imeObjekta.Contains ("moreGames")) {
					offset = GameObject.Find ("MoreGames").transform.parent.position -
					Camera.main.ScreenToWorldPoint (new Vector3 (GameObject.Find ("MoreGames").transform.parent.position.x, Input.mousePosition.y, GameObject.Find ("MoreGames").transform.parent.position.z));
				}
			}
		}
		if (Input.GetMouseButtonUp (0) && !Advertisement.isShowing) {
			mouseZavPos = Input.mousePosition;
			// A release after a press that hit nothing only resets canScroll and returns, skipping
			// the reset block at the end.
			if (imeObjekta == " ") {

				canScroll = 0;
				return;
			}
			if (bMouseSwipe ) {
				mouseZavPos = Input.mousePosition;
				// A vertical move of more than 2 pixels turns a picture hit into its parent's name
				// (for example "down"). The tap branch below then ignores it, and "empty" makes
				// ActivatePhoto choose a locked picture itself.
				if (mousePocPos.y - mouseZavPos.y > 2 || mousePocPos.y - mouseZavPos.y < -2) {
					if (imeObjekta.Contains ("slika")) {
						imeSlikeOtkljucane = "empty";
						imeObjekta = GameObject.Find (imeObjekta).transform.parent.name;
					}
				}
				// Releases on the list container do nothing here; only a picture tap falls through
				// to the selection switch.
				if (imeObjekta.Contains ("down")) {
				} else if (imeObjekta.Contains ("slika")) {
					GameObject.Find ("SetSettings").GetComponent<PodesiScenu> ().audioSrc.PlaySoundEfect (GameObject.Find ("SetSettings").GetComponent<PodesiScenu> ().mEffect, 0);
					bool poziviVideo = false;
					// Each case saves the picture number to "NazivSlike" and sets nextZakljucan.
					// Cases 7–12, 19–24 and 31–35 first check for a visible "Kupi" overlay; if it
					// shows, they ask for a video and skip the intro. Unmatched names save "1" and
					// leave nextZakljucan unchanged.
					switch (imeObjekta) {
					case "slika1":
						nextZakljucan = false;
						PlayerPrefs.SetString ("NazivSlike", "1");
						break;
					case "slika2":
						nextZakljucan = false;
						PlayerPrefs.SetString ("NazivSlike", "2");
						break;
					case "slika3":
						nextZakljucan = false;
						PlayerPrefs.SetString ("NazivSlike", "3");
						break;
					case "slika4":
						nextZakljucan = false;
						PlayerPrefs.SetString ("NazivSlike", "4");
						break;
					case "slika5":
						nextZakljucan = false;
						PlayerPrefs.SetString ("NazivSlike", "5");
						break;
					case "slika6":
						nextZakljucan = true;
						PlayerPrefs.SetString ("NazivSlike", "6");
						break;
					case "slika7":
						if (GameObject.Find (imeObjekta).transform.childCount > 0 && GameObject.Find (imeObjekta).transform.FindChild ("Kupi").GetComponent<SpriteRenderer> ().enabled) {
							GameObject.Find ("SetSettings").GetComponent<PodesiScenu> ().PitalicaVideo ();
							poziviVideo = true;
						}
						nextZakljucan = true;
						PlayerPrefs.SetString ("NazivSlike", "7");
						break;
					case "slika8":
						if (GameObject.Find (imeObjekta).transform.childCount > 0 && GameObject.Find (imeObjekta).transform.FindChild ("Kupi").GetComponent<SpriteRenderer> ().enabled) {
							GameObject.Find ("SetSettings").GetComponent<PodesiScenu> ().PitalicaVideo ();
							poziviVideo = true;
						}
						nextZakljucan = true;
						PlayerPrefs.SetString ("NazivSlike", "8");
						
						break;
					case "slika9":
						if (GameObject.Find (imeObjekta).transform.childCount > 0 && GameObject.Find (imeObjekta).transform.FindChild ("Kupi").GetComponent<SpriteRenderer> ().enabled) {
							GameObject.Find ("SetSettings").GetComponent<PodesiScenu> ().PitalicaVideo ();
							poziviVideo = true;
						}
						nextZakljucan = true;
						PlayerPrefs.SetString ("NazivSlike", "9");
						break;
					case "slika10":
						if (GameObject.Find (imeObjekta).transform.childCount > 0 && GameObject.Find (imeObjekta).transform.FindChild ("Kupi").GetComponent<SpriteRenderer> ().enabled) {
							GameObject.Find ("SetSettings").GetComponent<PodesiScenu> ().PitalicaVideo ();
							poziviVideo = true;
						}
						nextZakljucan = true;
						PlayerPrefs.SetString ("NazivSlike", "10");
						break;
					case "slika11":
						if (GameObject.Find (imeObjekta).transform.childCount > 0 && GameObject.Find (imeObjekta).transform.FindChild ("Kupi").GetComponent<SpriteRenderer> ().enabled) {
							GameObject.Find ("SetSettings").GetComponent<PodesiScenu> ().PitalicaVideo ();
							poziviVideo = true;
						}
						nextZakljucan = true;
						PlayerPrefs.SetString ("NazivSlike", "11");
						break;
					case "slika12":
						if (GameObject.Find (imeObjekta).transform.childCount > 0 && GameObject.Find (imeObjekta).transform.FindChild ("Kupi").GetComponent<SpriteRenderer> ().enabled) {
							GameObject.Find ("SetSettings").GetComponent<PodesiScenu> ().PitalicaVideo ();
							poziviVideo = true;
						}
						nextZakljucan = false;
						PlayerPrefs.SetString ("NazivSlike", "12");
						break;
					case "slika13":
						nextZakljucan = false;
						PlayerPrefs.SetString ("NazivSlike", "13");
						break;
					case "slika14":
						nextZakljucan = false;
						PlayerPrefs.SetString ("NazivSlike", "14");
						break;
					case "slika15":
						nextZakljucan = false;
						PlayerPrefs.SetString ("NazivSlike", "15");
						break;
					case "slika16":
						nextZakljucan = false;
						PlayerPrefs.SetString ("NazivSlike", "16");
						break;
					case "slika17":
						nextZakljucan = false;
						PlayerPrefs.SetString ("NazivSlike", "17");
						break;
					case "slika18":
						nextZakljucan = true;
						PlayerPrefs.SetString ("NazivSlike", "18");
						break;
					case "slika19":
						if (GameObject.Find (imeObjekta).transform.childCount > 0 && GameObject.Find (imeObjekta).transform.FindChild ("Kupi").GetComponent<SpriteRenderer> ().enabled) {
							GameObject.Find ("SetSettings").GetComponent<PodesiScenu> ().PitalicaVideo ();
							poziviVideo = true;
						}
						nextZakljucan = true;
						PlayerPrefs.SetString ("NazivSlike", "19");
						break;
					case "slika20":
						if (GameObject.Find (imeObjekta).transform.childCount > 0 && GameObject.Find (imeObjekta).transform.FindChild ("Kupi").GetComponent<SpriteRenderer> ().enabled) {
							GameObject.Find ("SetSettings").GetComponent<PodesiScenu> ().PitalicaVideo ();
							poziviVideo = true;
						}
						nextZakljucan = true;
						PlayerPrefs.SetString ("NazivSlike", "20");
						break;
					case "slika21":
						if (GameObject.Find (imeObjekta).transform.childCount > 0 && GameObject.Find (imeObjekta).transform.FindChild ("Kupi").GetComponent<SpriteRenderer> ().enabled) {
							GameObject.Find ("SetSettings").GetComponent<PodesiScenu> ().PitalicaVideo ();
							poziviVideo = true;
						}
						nextZakljucan = true;
						PlayerPrefs.SetString ("NazivSlike", "21");
						break;
					case "slika22":
						if (GameObject.Find (imeObjekta).transform.childCount > 0 && GameObject.Find (imeObjekta).transform.FindChild ("Kupi").GetComponent<SpriteRenderer> ().enabled) {
							GameObject.Find ("SetSettings").GetComponent<PodesiScenu> ().PitalicaVideo ();
							poziviVideo = true;
						}
						nextZakljucan = true;
						PlayerPrefs.SetString ("NazivSlike", "22");
						break;
					case "slika23":
						if (GameObject.Find (imeObjekta).transform.childCount > 0 && GameObject.Find (imeObjekta).transform.FindChild ("Kupi").GetComponent<SpriteRenderer> ().enabled) {
							GameObject.Find ("SetSettings").GetComponent<PodesiScenu> ().PitalicaVideo ();
							poziviVideo = true;
						}
						nextZakljucan = true;
						PlayerPrefs.SetString ("NazivSlike", "23");
						break;
					case "slika24":
						if (GameObject.Find (imeObjekta).transform.childCount > 0 && GameObject.Find (imeObjekta).transform.FindChild ("Kupi").GetComponent<SpriteRenderer> ().enabled) {
							GameObject.Find ("SetSettings").GetComponent<PodesiScenu> ().PitalicaVideo ();
							poziviVideo = true;
						}
						nextZakljucan = false;
						PlayerPrefs.SetString ("NazivSlike", "24");
						break;
					case "slika25":
						nextZakljucan = false;
						PlayerPrefs.SetString ("NazivSlike", "25");
						break;
					case "slika26":
						nextZakljucan = false;
						PlayerPrefs.SetString ("NazivSlike", "26");
						break;
					case "slika27":
						nextZakljucan = false;
						PlayerPrefs.SetString ("NazivSlike", "27");
						break;
					case "slika28":
						nextZakljucan = false;
						PlayerPrefs.SetString ("NazivSlike", "28");
						break;
					case "slika29":
						nextZakljucan = false;
						PlayerPrefs.SetString ("NazivSlike", "29");
						break;
					case "slika30":
						nextZakljucan = true;
						PlayerPrefs.SetString ("NazivSlike", "30");
						break;
					case "slika31":
						if (GameObject.Find (imeObjekta).transform.childCount > 0 && GameObject.Find (imeObjekta).transform.FindChild ("Kupi").GetComponent<SpriteRenderer> ().enabled) {
							GameObject.Find ("SetSettings").GetComponent<PodesiScenu> ().PitalicaVideo ();
							poziviVideo = true;
						}
						nextZakljucan = true;
						PlayerPrefs.SetString ("NazivSlike", "31");
						break;
					case "slika32":
						if (GameObject.Find (imeObjekta).transform.childCount > 0 && GameObject.Find (imeObjekta).transform.FindChild ("Kupi").GetComponent<SpriteRenderer> ().enabled) {
							GameObject.Find ("SetSettings").GetComponent<PodesiScenu> ().PitalicaVideo ();
							poziviVideo = true;
						}
						
						nextZakljucan = true;
						PlayerPrefs.SetString ("NazivSlike", "32");
						break;
					case "slika33":
						if (GameObject.Find (imeObjekta).transform.childCount > 0 && GameObject.Find (imeObjekta).transform.FindChild ("Kupi").GetComponent<SpriteRenderer> ().enabled) {
							GameObject.Find ("SetSettings").GetComponent<PodesiScenu> ().PitalicaVideo ();
							poziviVideo = true;
						}
						
						nextZakljucan = true;
						PlayerPrefs.SetString ("NazivSlike", "33");
						break;
					case "slika34":
						if (GameObject.Find (imeObjekta).transform.childCount > 0 && GameObject.Find (imeObjekta).transform.FindChild ("Kupi").GetComponent<SpriteRenderer> ().enabled) {
							GameObject.Find ("SetSettings").GetComponent<PodesiScenu> ().PitalicaVideo ();
							poziviVideo = true;
						}
						
						nextZakljucan = true;
						PlayerPrefs.SetString ("NazivSlike", "34");
						break;
					case "slika35":
						if (GameObject.Find (imeObjekta).transform.childCount > 0 && GameObject.Find (imeObjekta).transform.FindChild ("Kupi").GetComponent<SpriteRenderer> ().enabled) {
							GameObject.Find ("SetSettings").GetComponent<PodesiScenu> ().PitalicaVideo ();
							poziviVideo = true;
						}
						nextZakljucan = false;
						PlayerPrefs.SetString ("NazivSlike", "35");
						break;
					case "slika36":
						nextZakljucan = false;
						PlayerPrefs.SetString ("NazivSlike", "36");
						break;
					case "slika37":
						nextZakljucan = false;
						PlayerPrefs.SetString ("NazivSlike", "37");
						break;
					case "slika38":
						nextZakljucan = false;
						PlayerPrefs.SetString ("NazivSlike", "38");
						break;
					case "slika39":
						nextZakljucan = false;
						PlayerPrefs.SetString ("NazivSlike", "39");
						break;
					case "slika40":
						nextZakljucan = false;
						PlayerPrefs.SetString ("NazivSlike", "40");
						break;
					case "slika41":
						nextZakljucan = false;
						PlayerPrefs.SetString ("NazivSlike", "41");
						break;
					case "slika42":
						nextZakljucan = false;
						PlayerPrefs.SetString ("NazivSlike", "42");
						break;
					case "slika43":
						nextZakljucan = false;
						PlayerPrefs.SetString ("NazivSlike", "43");
						break;
					case "slika44":
						nextZakljucan = false;
						PlayerPrefs.SetString ("NazivSlike", "44");
						break;
					case "slika45":
						nextZakljucan = false;
						PlayerPrefs.SetString ("NazivSlike", "45");
						break;
					case "slika46":
						nextZakljucan = false;
						PlayerPrefs.SetString ("NazivSlike", "46");
						break;
					case "slika47":
						nextZakljucan = false;
						PlayerPrefs.SetString ("NazivSlike", "47");
						break;
					case "slika48":
						nextZakljucan = false;
						PlayerPrefs.SetString ("NazivSlike", "48");
						break;
					default:
						PlayerPrefs.SetString ("NazivSlike", "1");
						break;
						
					}
					// Remembered so that ActivatePhoto, called after the video, unlocks this very
					// picture.
					imeSlikeOtkljucane = imeObjekta;
					Debug.Log (PlayerPrefs.GetString ("NazivSlike", "1"));
					setP (true);
					Debug.Log ("!!!!!! 1");
					if (!poziviVideo) {
						Debug.Log ("!!!!!! 2");
						// Tapping a picture other than the saved "Staza" opens the options panel.
						// Tapping the same one clears the three animation flags and loads GamePage
						// directly.
						if (PlayerPrefs.GetString ("Staza", "nema") != imeObjekta)
							CallIntro ();
						else {
							Debug.Log ("!!!!!! 3");
							AnimationSettings.pocniAnimacijuNaDole = false;
							AnimationSettings.pocniAnimacijuNaGore = false;
							AnimationSettings.pocniAnimacijuNaDoleObrnuto = false;
							Application.LoadLevel ("GamePage");
						}
					}
				}
			}
			// Resets drag and selection state after every release that hit something, so the next
			// press starts clean.
			PomeranjeStranice.pomeramoStranicu = false;
			bMouseSwipe = false;
			ActivePageMove = false;
			rollNow = false;
			canScroll = 0;
			imeObjekta = " ";
		}
	}

    /// <summary>
    /// Turns on or off, as one group, the collider of every "slika" child of "down" plus five menu
    /// buttons, so taps cannot reach them while another panel is open.
    /// </summary>
    public void setP(bool tr)
    {
        foreach (Transform child in GameObject.Find("down").transform)
        {
            if (child.name.Contains("slika"))
                child.GetComponent<Collider>().enabled = tr;

        }

        GameObject.Find("settingsButton").GetComponent<Collider>().enabled = tr;

        GameObject.Find("More").GetComponent<Collider>().enabled = tr;

        GameObject.Find("Pro").GetComponent<Collider>().enabled = tr;

        GameObject.Find("LoadButton").GetComponent<Collider>().enabled = tr;

        GameObject.Find("DugmeZaIzlaz").GetComponent<Collider>().enabled = tr;
    }

    /// <summary>
    /// Sets the sorting order br on each child of go whose name contains slika, and on that child's
    /// "Kupi" overlay if it has children. Any exception, such as a missing "Kupi", is logged and
    /// ends the loop for the remaining children.
    /// </summary>
    public void MoveChild(GameObject go, int br, string slika)
    {
        try
        {
            foreach (Transform child in go.transform)
            {
                if (child.name.Contains(slika))
                {
                    child.GetComponent<SpriteRenderer>().GetComponent<Renderer>().sortingOrder = br;

                    if (child.transform.childCount > 0)
                    {
                        child.transform.FindChild("Kupi").transform.GetComponent<SpriteRenderer>().GetComponent<Renderer>().sortingOrder = br;
                    }

                }
            }
        }
        catch
        {
            Debug.Log("greska");
        }
    }

    /// <summary>
    /// br == 0 hides each matching child and its "Kupi" overlay; any other value shows them. As in
    /// MoveChild, the first failure stops the loop.
    /// </summary>
    public void RenderChild(GameObject go, int br, string slika)
    {
        try
        {
            foreach (Transform child in go.transform)
            {
                if (child.name.Contains(slika))
                {
                    if (br == 0)
                        child.GetComponent<Renderer>().enabled = false;
                    else
                        child.GetComponent<Renderer>().enabled = true;

                    if (child.transform.childCount > 0)
                    {
                        if (br == 0)
                            child.transform.FindChild("Kupi").GetComponent<SpriteRenderer>().enabled = false;
                        else
                            child.transform.FindChild("Kupi").GetComponent<SpriteRenderer>().enabled = true;
                    }

                }
            }
        }
        catch
        {
            Debug.Log("greska");
        }
    }
	
    /// <summary>
    /// Saves imeObjekta as "Staza" as it stands at call time; after Update's release reset that
    /// value is " ". It then locks the menu buttons except the exit button and opens startOptions
    /// at the saved "PuzzleLEvel" (default 1). Finally it sets the preview texture.
    /// </summary>
    public void CallIntro()
    {
        PodesiScenu.introScene = false;
        PlayerPrefs.SetString("LoadGame", "No");
        PlayerPrefs.SetString("Staza", imeObjekta);

        GameObject.Find("settingsButton").GetComponent<Collider>().enabled = false;

        GameObject.Find("More").GetComponent<Collider>().enabled = false;

        GameObject.Find("Pro").GetComponent<Collider>().enabled = false;

        GameObject.Find("LoadButton").GetComponent<Collider>().enabled = false;

        // LoadButton is switched off twice; the second line only repeats the first.
        GameObject.Find("LoadButton").GetComponent<Collider>().enabled = false;

        GameObject.Find("DugmeZaIzlaz").GetComponent<Collider>().enabled = true;

        startOptions.SetActive(true);
        
        PodesiScenu.PodesiIzbor(PlayerPrefs.GetInt("PuzzleLEvel", 1));
        GameObject.Find("SetSettings").GetComponent<PodesiScenu>().Setlook();
		
		Debug.Log ("-----> " + PodesiScenu.SetPhoneImage);

		GameObject go = GameObject.Find ("AndroidSlika");
		Texture androidPhotot = go.GetComponent<Renderer>().material.mainTexture;
		
		if (androidPhotot)
			Debug.Log ("-----> Postoji tekstura po povratku");
		else
			Debug.Log ("-----> Ne postoji tekstura po povratku");

		
		// The preview comes from Resources at "Start/Slike/<NazivSlike>" unless a phone image is
		// set, in which case it copies the texture already on "AndroidSlika". A missing resource
		// leaves the preview texture null.
		if (!PodesiScenu.SetPhoneImage) {
			Debug.Log("-----> Slika iz aplikacije.");
			GameObject.Find("PrevewSlike").GetComponent<Renderer>().material.mainTexture = Resources.Load("Start/Slike/" + PlayerPrefs.GetString( "NazivSlike", "1")) as Texture;

		} else {
			Debug.Log("-----> Slika iz telefona.");
			Texture androidPhoto = GameObject.Find("AndroidSlika").GetComponent<Renderer>().material.mainTexture;
			GameObject.Find("PrevewSlike").GetComponent<Renderer>().material.mainTexture = androidPhoto;

		}

	}

	/// <summary>
	/// Hides the "Kupi" overlay of every listed picture whose key is "otkljucan". Pictures without
	/// children, or whose overlay is already hidden, are left alone.
	/// </summary>
	public void ProveriOtkljucane()
	{
		Debug.Log ("Provera otkljucanih!");

        for (int i = 0; i < zakljucaneSlike.Count; i++)
        {
            if (PlayerPrefs.GetString(zakljucaneSlike[i].transform.name, "zakljucan") == "otkljucan")
            {
                if (zakljucaneSlike[i].transform.childCount > 0 && zakljucaneSlike[i].transform.FindChild("Kupi").GetComponent<SpriteRenderer>().enabled)
                {
                    zakljucaneSlike[i].transform.FindChild("Kupi").GetComponent<SpriteRenderer>().enabled = false;
                }
            }
        }

	}

	// Aktivira sliku nakon sto se pogleda video reklama
	public void ActivatePhoto()
	{
		// The options panel opens first; the unlock is then saved and the overlays refreshed.
		CallIntro ();
		// With no remembered picture, the first listed picture still "zakljucan" is chosen. If
		// none is locked, slika7 is used.
		if(imeSlikeOtkljucane.Equals("empty"))
		{
			imeSlikeOtkljucane = "slika7";
			for(int i = 0; i < zakljucaneSlike.Count; i++)
			{
				if(PlayerPrefs.GetString(zakljucaneSlike[i].transform.name, "zakljucan").Equals("zakljucan"))
				{				
					imeSlikeOtkljucane = zakljucaneSlike[i].transform.name;
					break;
				}
			}
		}
		PlayerPrefs.SetString(imeSlikeOtkljucane, "otkljucan");
		ProveriOtkljucane();
	}

	/// <summary>
	/// For pictures 1–35, shows the "Presao" marker when the PlayerPrefs key equal to the bare
	/// number holds "presao", and hides it otherwise.
	/// </summary>
	public void OsveziPredjene()
	{
		Debug.Log("Osvezavanje predjenih!");
        for(int i = 1; i <= 35; i++)
        {
            if(PlayerPrefs.GetString(i.ToString(), "nije") == "presao")
            {
                Debug.Log("Osvezi sliku presao: " + nazivSlike + i.ToString() + "/Presao\t");
                GameObject.Find(nazivSlike + i.ToString() + "/Presao").GetComponent<SpriteRenderer>().enabled = true;
            }
            else
            {
                Debug.Log("Osvezi sliku nije: " + nazivSlike + i.ToString() + "/Presao\t");
                GameObject.Find(nazivSlike + i.ToString() + "/Presao").GetComponent<SpriteRenderer>().enabled = false;
            }
        }
	}
}
