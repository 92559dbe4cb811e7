/*
 * Plays each flagged announcer clip when a locally owned PhotonView object first enters the
 * trigger. isPlayed is never reset here, so later entries stay silent.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class soundTrigger : MonoBehaviour
{

	public bool isPlayed;

	public AudioClip audio_Impressive;
	public bool isImpressive;
	public AudioClip audio_Perfect;
	public bool isPerfect;
	public AudioClip audio_Godlike;
	public bool isGodlike;

	public AudioSource audio_source;
	
	void OnTriggerEnter (Collider other)
	{
		// Objects without a PhotonView, and remote players' copies, are ignored.
		if (other.gameObject.GetComponent<PhotonView>() && other.gameObject.GetComponent<PhotonView>().isMine)
		{
			if (!isPlayed)
			{
				if (isImpressive) audio_source.PlayOneShot(audio_Impressive);
				if (isPerfect) audio_source.PlayOneShot(audio_Perfect);
				if (isGodlike) audio_source.PlayOneShot(audio_Godlike);
				isPlayed = true;
			}
		}
	}
}
