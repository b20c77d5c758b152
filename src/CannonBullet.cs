using UnityEngine;

public class CannonBullet : MonoBehaviour {

    Rigidbody2D MyRigidBody;
    public float MovementSpeed;

	// Use this for initialization
	void Start () {
        MyRigidBody = GetComponent<Rigidbody2D>();
	}
	
	// Update is called once per frame
	void Update () {

        // Force is applied every frame and scaled by frame time, so the bullet keeps accelerating
        // instead of moving at a fixed speed.
        MyRigidBody.AddForce(transform.up * MovementSpeed * Time.deltaTime);

    }
}
