using UnityEngine;
using System.Collections;

public class PostaviIzGalerije : MonoBehaviour
{
    public static bool phoneImage;

    //----> Name of the picture taken from phone
    string imefajla = string.Empty;

    //----> Path of selfy folder


    string putanjaf = "/Puzzle/";

    //----> Texture 2D for selfy
    public static Texture2D teks = null;





    /// <summary>
    /// Kept across scene loads, so the static texture and flags stay with a living object.
    /// </summary>
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    // Use this for initialization
    void Start()
    {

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

        // The error is ignored when the path is "xxx", so that path always falls through to
        // setting a picture.
        if (!string.IsNullOrEmpty(www.error) && !path.Equals("xxx"))
        {
            Debug.Log("-----> Neka greska" + www.error);

        }
        else
        {
            Debug.Log("-----> Treba da je ucitao sliku");

            // i ovde se sliku postavlja na bilo kakav background  ***---
            if (Application.isEditor)
            {
                //salje se slika ako je u editor modu
                teks = (Texture2D)Resources.Load("Start/Slike/7");
            }
            else
            {
                // LoadImageIntoTexture sizes the texture; the last picture's texture is freed.
                Destroy(teks);
                teks = new Texture2D(2, 2, TextureFormat.ARGB32, false);
                www.LoadImageIntoTexture(teks);

                teks.Apply();

                // Same scaling as in Postavi: z is always 0.2 and x is the aspect ratio divided by
                // 5.
                gameObject.transform.localScale = new Vector3(teks.width / (teks.height * 5.0f), gameObject.transform.localScale.y,
                    teks.height / (teks.height * 5.0f));
            }

            GetComponent<Renderer>().material.mainTexture = teks;

            // If the Resources texture is missing, teks is null here and both flags are cleared.
            if (teks != null)
            {
                Debug.Log("-----> Postoji tekstura");
                Debug.Log("-----> Pozivamo pocetak igre");
                PodesiScenu.SetPhoneImage = true;

                phoneImage = true;
                // zove se zivahe zato sto se slika nacrtu nakon njih, da bi se
                // pojavila iza
                GameObject.Find("Main Camera").GetComponent<GalleryScene>().CallIntro();

            }
            else
            {
                PodesiScenu.SetPhoneImage = false;
                phoneImage = false;
                Debug.Log("-----> Ne postoji tekstura");
            }

        }

        www.Dispose();
    }//



    #endregion
}
