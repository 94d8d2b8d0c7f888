/*
 * Plays a randomly picked step or scuff clip as a one-shot on this object's AudioSource.
 */
using UnityEngine;

public class RandomSound : MonoBehaviour
{
    public AudioClip[] stepSounds;
    public AudioClip[] scuffSounds;

    public AudioSource audio;

    public string soundGroup = "step";

    void Start()
    {
        audio = GetComponent<AudioSource>();
    }

    public void Step()
    {
        // The integer Random.Range excludes its upper bound, so the index runs from 0 to Length -
        // 1.
        audio.PlayOneShot(stepSounds[Random.Range(0, stepSounds.Length)]);
    }

    public void Scuff()
    {
        audio.PlayOneShot(scuffSounds[Random.Range(0, scuffSounds.Length)]);
    }
}
