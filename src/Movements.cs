using UnityEngine;

public class Movements : MonoBehaviour {
    float speedX;
    float MoveForward;
    const float JUMP_VELOCITY = 5.8f;
    bool onGround;
    Rigidbody rbd;
    Transform child;
    short previousFacing;
    short facing;

	// Use this for initialization
	void Start () {
        speedX = 2;
        onGround = true;
        rbd = GetComponent<Rigidbody>();
        child = transform.Find("Sprite");
        previousFacing = 0;
        facing = -1;
    }
	
	// Update is called once per frame
	void Update () {
        // Distance for this frame: at full input with speedX 2, that is 2 units per second.
        MoveForward = Input.GetAxis("Horizontal") * speedX * Time.deltaTime;

        // The sprite turns only when the facing changes; with no input facing stays as it was, so
        // there is no turn.
        previousFacing = facing;
        if (Input.GetAxis("Horizontal") > 0)
        {
            facing = -1;
        }
        else if (Input.GetAxis("Horizontal") < 0)
        {
            facing = 1;
        }
        if (previousFacing != facing)
        {
            // A 180 degree turn flips the sprite each time the direction reverses.
            child.transform.Rotate(new Vector3(0, facing * 180, 0));
        }

        if (onGround && Input.GetKeyDown(KeyCode.Space))
        {
            // The jump keeps this frame's small horizontal step as its x velocity.
            rbd.velocity = new Vector3(MoveForward, JUMP_VELOCITY, 0);
            onGround = false;
        }
    
        transform.Translate(Vector3.forward * MoveForward);
    }

    private void OnCollisionEnter(Collision collision)
    {
        // Any contact with Ground re-enables jumping, including touching its side.
        if (collision.gameObject.CompareTag("Ground"))
        {
            onGround = true;
        }
    }
}
