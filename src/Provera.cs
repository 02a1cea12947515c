using UnityEngine;

//Klasa koja u sebi sadrzi metode zakljucavanja odredjenih slika nakon sto je slika pogodjena u metu  
public class Provera : MonoBehaviour//pripada kugli kad je pogodjena meta
{	
	
	// Use this for initialization
	void Start ()
	{
			
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

    //______________________________________________________________________________________________________________________________
    //metoda koja zabranjuje dra't and drop-a, tj da se slika vise pomera pridon okidanja
    public void CheckAnimationB()
    {
        // Used as an animation event at the start of a clip, turning drag and drop off while it
        // plays.
        GameObject.Find("Main Camera").GetComponent<GalleryScene>().setP(false);
    }
	
	//metoda koja dozvoljava drag and drop operacije
    public void CheckAnimationE()
    {
        // Used as the matching end-of-clip event, turning drag and drop back on.
        GameObject.Find("Main Camera").GetComponent<GalleryScene>().setP(true);
    }

	// ********---> Metode kojima se TRENUTNO POMERA slika
    public void changeLayerB(int br)
    {
        // The target is the object named "down" plus the GalleryScene's current broj, so broj must
        // match an existing object name, such as "down3".
        GameObject.Find("Main Camera").GetComponent<GalleryScene>().MoveChild(GameObject.Find("down" + GameObject.Find("Main Camera").GetComponent<GalleryScene>().broj), br, "slikaB");
        Debug.Log("down" + GameObject.Find("Main Camera").GetComponent<GalleryScene>().broj + " " + br);
    }
    /// <summary>
    /// Same as changeLayerB, but targets the "slikaA" layer.
    /// </summary>
    public void changeLayerA(int br)
    {
        GameObject.Find("Main Camera").GetComponent<GalleryScene>().MoveChild(GameObject.Find("down" + GameObject.Find("Main Camera").GetComponent<GalleryScene>().broj), br, "slikaA");
        Debug.Log("down" + GameObject.Find("Main Camera").GetComponent<GalleryScene>().broj + " " + br);
    }

	//ovde se ta pomerena slika renderuje
	
    public void RenderLayerA(int br)
    {
        GameObject.Find("Main Camera").GetComponent<GalleryScene>().RenderChild(GameObject.Find("down" + GameObject.Find("Main Camera").GetComponent<GalleryScene>().broj), br, "slikaA");
        Debug.Log("down" + GameObject.Find("Main Camera").GetComponent<GalleryScene>().broj + " " + br);
    }
    public void RenderLayerB(int br)
    {
        GameObject.Find("Main Camera").GetComponent<GalleryScene>().RenderChild(GameObject.Find("down" + GameObject.Find("Main Camera").GetComponent<GalleryScene>().broj), br, "slikaB");
        Debug.Log("down" + GameObject.Find("Main Camera").GetComponent<GalleryScene>().broj + " " + br);
    }
    /// <summary>
    /// Uses backChange, not broj, to pick the "down" object, and always renders into "slikaB".
    /// </summary>
    public void RenderLayerBack(int br)
    {
        GameObject.Find("Main Camera").GetComponent<GalleryScene>().RenderChild(GameObject.Find("down" + GameObject.Find("Main Camera").GetComponent<GalleryScene>().backChange), br, "slikaB");
        Debug.Log("down" + GameObject.Find("Main Camera").GetComponent<GalleryScene>().backChange + " " + br);
    }

	
    public void changeLayerABBack(int br)
    {
    }
}
