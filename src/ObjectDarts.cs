/*
 * Pushes a dart right once with force speed, destroys it past x 10, and shows its slash child
 * while it touches an arrow-tagged object.
 */
using UnityEngine;

public class ObjectDarts : MonoBehaviour
{
    public float speed;

    public GameObject slashardarts;
    void Start()
    {
        GetComponent<Rigidbody2D>().AddForce(Vector2.right * speed);
        slashardarts.SetActive(false);
    }
    void Update()
    {
        if (transform.position.x >= 10)
        {
            Destroy(gameObject);
        }
    }
    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.tag == "arrow")
        {
            slashardarts.SetActive(true);
        }
    }


}
