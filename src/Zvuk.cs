using UnityEngine;

//pripada "SetSettings", pusta zvucne efekte kroz AudioSource na istom objektu
public class Zvuk : MonoBehaviour
{
	public void PlaySoundEfect(AudioClip clip, int delay)
	{
		AudioSource izvor = GetComponent<AudioSource>();
		izvor.clip = clip;
		izvor.PlayDelayed(delay);
	}
}
