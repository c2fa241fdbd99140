/*
 * Emits one particle every 0.2 seconds from a child particle system, each rotated to match the
 * object's current yaw plus modRotation.
 */
using System.Collections;
using UnityEngine;

namespace SWS
{
    public class PathIndicator : MonoBehaviour
    {
        public float modRotation; // modifier for rotation, if needed

        private ParticleSystem pSys;

        private void Start()
        {
            pSys = GetComponentInChildren<ParticleSystem>();

            StartCoroutine("EmitParticles");
        }

        private IEnumerator EmitParticles()
        {
            yield return new WaitForEndOfFrame();

            while (true)
            {
                // eulerAngles are in degrees but startRotation takes radians, so a yaw of 90 with
                // modRotation 0 gives about 1.571.
                var rot = (transform.eulerAngles.y + modRotation) * Mathf.Deg2Rad;
                pSys.startRotation = rot;

                pSys.Emit(1);
                yield return new WaitForSeconds(0.2f);
            }
        }
    }
}
