/*
 * Seeds PlayerPrefs flags on start and keeps its object alive across scene loads. After 0.7
 * seconds it loads the GalleryPage scene. Public setters overwrite the stored language and market
 * strings.
 */
using UnityEngine;
using System.Collections;

public class splashScreen : MonoBehaviour {
	
	IEnumerator Dogadjaj() {		
		yield return new WaitForSeconds(0.7f);
		Application.LoadLevel("GalleryPage");
	}
	// CALLED ONCE START
    void Start () {
		PlayerPrefs.SetString( "Preskoci_Interstitial_Home", "Yes" );
		PlayerPrefs.SetString( "PrviUlazReklama", "Yes" );
		DontDestroyOnLoad(gameObject);
		// Mode is written only when unset, so a stored choice survives restarts.
		if( PlayerPrefs.GetString( "Mode", string.Empty ) == string.Empty )
		{
			PlayerPrefs.SetString( "Mode", "ravne" );
		}
		PlayerPrefs.SetString( "market", "googleplay" );
		StartCoroutine (Dogadjaj ());
	}
	public void PodesiJezik(string jezik){
		PlayerPrefs.SetString ("jezik", jezik);
	}
	public void MarketJe(string market){
		PlayerPrefs.SetString ("market", market);
	}
}
