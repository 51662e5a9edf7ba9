/*
 * Makes a pickup that, on touching the player, hides its meshes, plays a sound, shows a particle
 * and removes itself half a second later.
 */
using UnityEngine;
using System.Collections;

public class PickupItem : MonoBehaviour
{
    private AudioSource _audioSource;

    public AudioClip _audioClip;
    public GameObject _particle = null;

    void Start()
    {

        _audioSource = GetComponent<AudioSource>();
        _particle.SetActive(false);
    }

    void FixedUpdate()
    {
        if (_particle.activeSelf)
        {
            // Runs every physics step while the particle is shown, so several ItemPick coroutines
            // overlap. Each one hides the particle 0.5 s after it began.
            StartCoroutine("ItemPick");
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            Renderer[] rendererComponents = GetComponentsInChildren<Renderer>();

            foreach (Renderer component in rendererComponents)
            {
                component.enabled = false;
            }
            _audioSource.PlayOneShot(_audioClip);
            _particle.SetActive(true);
            Destroy(gameObject, 0.5f);
        }
    }

    IEnumerator ItemPick()
    {
        yield return new WaitForSeconds(0.5f);
        _particle.SetActive(false);
    }
}
