/*
 * Keeps the static ScreenSize in step with the display resolution for other scripts to read. On
 * the web player ScreenSize starts as the fixed CanvasSize. A coroutine then waits 2 seconds and
 * checks Screen every 0.3 seconds; on a change it copies the new size and calls
 * onScreenSizeChanged on the PodesiScenu component of the SetSettings object. On other platforms
 * the size is read once at Start, and the object survives scene loads.
 */
using UnityEngine;
using System.Collections;

public class Resize : MonoBehaviour {

	int lastWidth;
	int lastHeight;

	//Dimenzije ekrana posle promene rezolucije
	static public Vector2 ScreenSize;
	static public Vector2 CanvasSize = new Vector2 (360, 600);

	bool stay = true;

	void Awake()
    {
        calculate_rects();
		
       
		
		DontDestroyOnLoad(gameObject);
    }
    public static void InitSize()
    {
        if (Application.isWebPlayer)
            ScreenSize = CanvasSize;
        else
        {
            ScreenSize.x = Screen.width;
            ScreenSize.y = Screen.height;
        }
		
		
    }
    void Start()
    {
        if (Application.isWebPlayer)
        {
            ScreenSize = CanvasSize;
            // Storing the current size lets the loop react only when the width or height actually
            // changes.
            lastWidth = Screen.width;
            lastHeight = Screen.height;
            StartCoroutine(check_for_resize());
        }
        else
        {
            ScreenSize.x = Screen.width;
            ScreenSize.y = Screen.height;
			
            lastWidth = Screen.width;
            lastHeight = Screen.height;
        }
    }
    IEnumerator check_for_resize() //provera da li je doslo do promene rezolucije
    {
		yield return new WaitForSeconds(2);
        while (stay)
        {
            if (lastWidth != Screen.width || lastHeight != Screen.height)
            {
                calculate_rects();
                lastWidth = Screen.width;
                lastHeight = Screen.height;
                ScreenSize.x = Screen.width;
                ScreenSize.y = Screen.height;
                
				GameObject.Find ("SetSettings").GetComponent<PodesiScenu>().onScreenSizeChanged();
            }
            yield return new WaitForSeconds(0.3f);
			
        }
    }
    /// <summary>
    /// Clearing stay ends the polling loop at its next pass.
    /// </summary>
    void OnDestroy()
    {
        stay = false;
    }

    void calculate_rects()
    {
    }
}
