/*
 * Passes this collider's collision and trigger enter events to an assigned handler, along with the
 * wrapper itself so one handler can serve several wrappers; with no handler assigned the events
 * are dropped.
 */
using UnityEngine;

public class CollisionWrapper : MonoBehaviour {
	
	//This script's sole purpose is to forward call back to a inteface implementing.
	
    public ICollisionHandler collisionHandler;
    
    public void OnCollisionEnter(Collision collision)
    {
        if (collisionHandler != null)
        {
            collisionHandler.OnWrapperCollisionEnter(this, collision);
        }
    }
    
    public void OnTriggerEnter(Collider other)
    {
        if (collisionHandler != null)
        {
            collisionHandler.OnWrapperTriggerEnter(this, other);
        }
    }
    
    public interface ICollisionHandler
    {
        void OnWrapperCollisionEnter(CollisionWrapper wrapper, Collision collision);
        void OnWrapperTriggerEnter(CollisionWrapper wrapper, Collider other);
    }
}
