/*
 * Drives an opponent car along +x at oppVelocitySpeed, destroys it at its finish marker, and makes
 * it heavy and tumbling when it hits a building.
 */
using UnityEngine;
public class ObjectMovingOpponent : MonoBehaviour
{
    public float speed;
    public float maxSpeed;
    public float oppVelocitySpeed;
    /// <summary>
    /// Refers to the instance whose Start ran last; ObjectMovingOpposite sets this instance's speed
    /// to 5 on a crash.
    /// </summary>
    public static ObjectMovingOpponent objMovingOpponentInstance;
    // Use this for initialization
    void Start()
    {
        objMovingOpponentInstance = this;
        speed = maxSpeed;
    }
    // Update is called once per frame
    void Update()
    {
        // -Vector3.left is +x, the reverse of the direction used by the truck and Oppos scripts.
        rigidbody.velocity = -Vector3.left * oppVelocitySpeed;
    }
    void OnCollisionEnter(Collision col)
    {

        if (col.gameObject.tag == "finishTargetOpponent")
        {
            Destroy(gameObject);
        }
        if(col.gameObject.tag == "buildings")
        {
            gameObject.rigidbody.mass = 80000;
            
            gameObject.rigidbody.AddExplosionForce(5, col.gameObject.transform.position, 10, 50);
            gameObject.GetComponent<Rigidbody>().interpolation = RigidbodyInterpolation.Interpolate;

            rigidbody.AddForce(Vector3.back * 5);
            rigidbody.constraints = RigidbodyConstraints.FreezeRotationZ;
        }
    }
    void OnTriggerEnter(Collider other)
    { 
    }
}
