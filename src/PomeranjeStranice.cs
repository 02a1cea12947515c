using UnityEngine;

//Pomeranje stranice galerije
public class PomeranjeStranice : MonoBehaviour
{
	public static bool pomeramoStranicu;
}
