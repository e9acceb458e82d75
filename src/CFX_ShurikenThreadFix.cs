using UnityEngine;
using System.Collections;

public class CFX_ShurikenThreadFix : MonoBehaviour {
    ParticleSystem[] systems;

    void  OnEnable () {
        systems = GetComponentsInChildren<ParticleSystem> ();
        
        // Prevent systems from playing on Awake
        foreach (ParticleSystem ps in systems) {
            ps.enableEmission = false;
        }

        // Emission is restored one frame later, so children found here start only after this
        // enable has finished.
        StartCoroutine("WaitFrame");
    }

    IEnumerator WaitFrame() {
        // Wait a frame
        yield return null;
        
        // Re-enable into lookin' good
        foreach (ParticleSystem ps in systems) {
            ps.enableEmission = true;
            // Play(true) restarts each system together with its child systems.
            ps.Play(true);
        }   
    }   
}
