/*
 * Drives an opponent car along -x at oppVelocitySpeed, destroys it at its finish marker, and makes
 * it heavy and tumbling when it hits a building.
 */
using UnityEngine;
public class ObjectMovingOpponentOppos : MonoBehaviour
{
    public float speed;
    public float maxSpeed;
    public float oppVelocitySpeed;
    /// <summary>
    /// Static field separate from ObjectMovingOpponent's, holding the instance whose Start ran
    /// last.
    /// </summary>
    public static ObjectMovingOpponentOppos objMovingOpponentInstanceOpp;
    // Use this for initialization
    void Start()
    {
        objMovingOpponentInstanceOpp = this;
        speed = maxSpeed;
    }
    // Update is called once per frame
    void Update()
    {
        rigidbody.velocity = Vector3.left * oppVelocitySpeed;
    }
    void OnCollisionEnter(Collision col)
    {

        if (col.gameObject.tag == "finishTargetOpponent")
        {
            Destroy(gameObject);
        }
        if (col.gameObject.tag == "buildings")
        {
            // Mass 80000, with explosion force 5, radius 10 and upward modifier 50 applied from
            // the building's position.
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
