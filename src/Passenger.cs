/*
 * Moves a character on foot. Walk steers it toward a target and steps it forward until a car
 * collider is within one unit, then raises OnWalkCompleteEvent. Drop makes it walk straight ahead
 * every frame without end.
 */
using UnityEngine;

public class Passenger : MonoBehaviour {
    bool isWalking;
    bool isDropped;
    GameObject target;

    public event System.Action<GameObject> OnWalkCompleteEvent;

	void Start () {
	}

    public void Walk(GameObject target_)
    {
        isWalking = true;
        animation.Play("Walk");
        target = target_;
    }

    public void Drop()
    {
        animation.Play("Walk");
        isDropped = true;
    }
    void Update()
    {


        if (isDropped)
        {
            if (!animation.isPlaying)
            {
                animation.Play("Walk");
            }
            // A dropped passenger moves 0.04 units along its own forward axis each frame, and
            // nothing here stops it.
            transform.Translate(0f, 0f, 0.04f);
        }


        if (isWalking)
        {
            RaycastHit[] hits;
            Vector3 raypos = new Vector3(transform.position.x, this.transform.position.y + 2.5f, transform.position.z);
            if (target != null)
                this.transform.LookAt(target.transform);
            // The ray starts 2.5 units above the feet and reaches 40 units ahead; if no
            // CarCollider lies within that range, the passenger does not move.
            hits = Physics.RaycastAll(raypos, transform.TransformDirection(Vector3.forward), 40f);
            Debug.DrawRay(raypos, transform.TransformDirection(Vector3.forward) * 40f);
            for (int i = 0; i < hits.Length; i++)
            {
                if (hits[i].collider.tag == "CarCollider")
                {
                    if (hits[i].distance > 1f)
                    {
                        if (!animation.isPlaying)
                        {
                            animation.Play("Walk");
                        }
                        transform.Translate(0f, 0f, 0.1f);
                    }
                    else
                    {
                        if (OnWalkCompleteEvent != null)
                        {
                            OnWalkCompleteEvent(this.gameObject);
                        }
                        // Clearing the flag keeps the event from firing again on later frames.
                        isWalking = false;

                    }
                }
            }
        }
    }

}
