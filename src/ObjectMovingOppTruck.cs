/*
 * Drives an opponent vehicle along -x at oppVelocitySpeed, destroys it at its finish marker, and
 * makes it heavy and tumbling when it hits a building.
 */
using UnityEngine;
public class ObjectMovingOppTruck : MonoBehaviour
{
    public float speed;
    public float maxSpeed;
    public float oppVelocitySpeed;
    public static ObjectMovingOppTruck objMovingOpponentInstance;
    // Use this for initialization
    void Start()
    {
        objMovingOpponentInstance = this;
        speed = maxSpeed;
    }
    // Update is called once per frame
    void Update()
    {
        // -Vector3.right is -x. Velocity is reassigned every frame, so collision forces last only
        // until the next Update.
        rigidbody.velocity = -Vector3.right * oppVelocitySpeed;
    }
    void OnCollisionEnter(Collision col)
    {

        if (col.gameObject.tag == "finishTargetOpponent")
        {
            Destroy(gameObject);
        }
        if (col.gameObject.tag == "buildings")
        {
            gameObject.rigidbody.mass = 80000;
            
            gameObject.rigidbody.AddExplosionForce(5, col.gameObject.transform.position, 10, 50);
            gameObject.GetComponent<Rigidbody>().interpolation = RigidbodyInterpolation.Interpolate;

            rigidbody.AddForce(Vector3.back * 5);
            // Replaces all earlier constraints, leaving only Z rotation locked.
            rigidbody.constraints = RigidbodyConstraints.FreezeRotationZ;
        }
    }
    void OnTriggerEnter(Collider other)
    { 
    }
}
