using UnityEngine;
using System.Collections;

/// <summary>
/// Loads a file-path image into a texture and puts it on this object's renderer, sizing the object
/// to the image's aspect ratio.
/// </summary>
public class Postavi : MonoBehaviour {
    public static bool phoneImage;

    //----> Name of the picture taken from phone
    string imefajla = string.Empty;

    //----> Path of selfy folder


    string putanjaf = "/Puzzle/";

    //----> Texture 2D for selfy
    public static Texture2D teks = null;

   



    void Awake(){
    }

	// Use this for initialization
	void Start () {

    }

    //_______________________________________________________________________________________________________________________________
    #region Messages

    IEnumerator PostaviSliku(string path)
    {
      
        Debug.Log("-----> Upao si ovde!");
        Debug.Log("-----> " + path);
      

        //ovde se postavlja slika, path*****
        WWW www = new WWW("file:///" + path);
        yield return www;

        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.Log("-----> Neka greska" + www.error);

        }
        else
        {
            Debug.Log("-----> Treba da je ucitao sliku");
            GameObject.Find("Main Camera").GetComponent <GalleryScene>().CallIntro();

            // The texture has no mipmaps; LoadImageIntoTexture sizes and fills it and Apply uploads
            // it. The last picture's texture is freed.
            Destroy(teks);
            teks = new Texture2D(2, 2, TextureFormat.ARGB32, false);
            www.LoadImageIntoTexture(teks);
            teks.Apply();


            // The height always ends up as 0.2 and the width as aspect/5, so a 1000x500 image
            // gives x = 0.4, z = 0.2.
            gameObject.transform.localScale = new Vector3(teks.width / (teks.height * 5.0f), gameObject.transform.localScale.y,
                teks.height / (teks.height * 5.0f));
            GetComponent<Renderer>().material.mainTexture = teks;

            if (teks != null)
            {
                Debug.Log("-----> Postoji tekstura");
            }
            else
            {
                Debug.Log("-----> Ne postoji tekstura");
            }

            PodesiScenu.SetPhoneImage = true;

        }

        // Disposed on both branches, after the texture has been copied out.
        www.Dispose();
    }//


    #endregion
}
