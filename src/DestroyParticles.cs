using UnityEngine;

public class DestroyParticles : MonoBehaviour
{

    void Start()
    {
        Destroy(gameObject, base.GetComponentInChildren<ParticleSystem>().main.duration);
    }



}
