using UnityEngine;

//KLASA ZA DISPLEY BANERE

public class ReklameRade : MonoBehaviour
{//pripada GameObject-ima koji prestavaljaju reklamne banere, unity reklame... bilo sta sto treba da se iscrta

    // Use this for initialization
    public bool displayWarningText;

	
	void Awake(){
	     
	}
	
	/// <summary>
	/// The flag only writes a log line; nothing else reads it here.
	/// </summary>
	void Start ()
	{
	if(displayWarningText){
		Debug.Log("Ovo je editor");
	}
			
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		
	}
}
