/*
 * Destroys this object after its child particle system's duration.
 */
using UnityEngine;

public class DestroyParticles : MonoBehaviour
{

    void Start()
    {
        Destroy(gameObject, GetComponentInChildren<ParticleSystem>().main.duration);
    }



}
