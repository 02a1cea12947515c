using UnityEngine;
using UnityEngine.Advertisements;

//pripada "SetSettings": podesavanja scene galerije, izbor nivoa, video reklama i Pro kupovina
public class PodesiScenu : MonoBehaviour
{
	public static bool SetPhoneImage, introScene;
	public Zvuk audioSrc;
	public AudioClip mEffect;
	//sirina galerije koja mora da stane u kameru
	public float width;

	//izabrani nivo slagalice za igru
	public static int izabraniNivo = 1;

	public static void PodesiIzbor(int level)
	{
		izabraniNivo = level;
	}

	//oznacava izabrani nivo u opcijama za pocetak
	public void Setlook()
	{
		foreach (Transform nivo in GameObject.Find("GalleryLevels").transform)
		{
			nivo.FindChild("Izabran").gameObject.SetActive(nivo.name == "level" + izabraniNivo);
		}
	}

	//nagradni video: kad se odgleda do kraja, otkljucava se slika
	public void PitalicaVideo()
	{
		ShowOptions opcije = new ShowOptions();
		opcije.resultCallback = rezultat =>
		{
			if (rezultat == ShowResult.Finished)
				GameObject.Find("Main Camera").GetComponent<GalleryScene>().ActivatePhoto();
		};
		Advertisement.Show("rewardedVideo", opcije);
	}

	//kupovina Pro verzije: otkljucava sve zakljucane slike samo kad je placeno
	public void ProCall()
	{
		if (!AppStore.Buy("pro"))
			return;
		GalleryScene galerija = GameObject.Find("Main Camera").GetComponent<GalleryScene>();
		foreach (GameObject slika in galerija.zakljucaneSlike)
			PlayerPrefs.SetString(slika.name, "otkljucan");
		galerija.ProveriOtkljucane();
	}

	//kamera se podesava da sirina galerije stane na novi ekran
	public void onScreenSizeChanged()
	{
		Camera.main.orthographicSize = width / 2 * Resize.ScreenSize.y / Resize.ScreenSize.x;
	}
}
