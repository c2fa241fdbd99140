/*
 * Invokes a configurable UnityEvent when something enters the object's trigger or collides with
 * it, and each of the two routes can be switched off. ApplyForce blasts nearby bodies outward.
 */
using UnityEngine;
using UnityEngine.Events;

namespace SWS
{
    public class EventCollisionTrigger : MonoBehaviour
    {
        // collision trigger for a spline event

        public UnityEvent myEvent; // event that gets executed
        public bool onTrigger = true;
        public bool onCollision = true;

        private void OnTriggerEnter(Collider other)
        {
            if (!onTrigger) return;

            myEvent.Invoke();
        }

        private void OnCollisionEnter(Collision other)
        {
            if (!onCollision) return;

            myEvent.Invoke();
        }

        public void ApplyForce(int power)
        {
            // Every collider within 5 units is affected. Those with navMove are stopped, their
            // NavMeshAgent is disabled and their collider is made non-trigger before the force is
            // applied.
            Vector3 explosionPos = transform.position;
            float radius = 5f;

            var colliders = Physics.OverlapSphere(explosionPos, radius);
            foreach (Collider hit in colliders)
            {
                var npc = hit.GetComponent<navMove>();
                if (npc != null)
                {
                    npc.Stop();
                    hit.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = false;
                    hit.isTrigger = false;
                }

                Rigidbody rb = hit.GetComponent<Rigidbody>();
                if (rb != null)
                    rb.AddExplosionForce(power, explosionPos, radius, 100);
            }
        }
    }
}
