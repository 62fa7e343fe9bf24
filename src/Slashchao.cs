/*
 * Self-destructs 0.2 s after spawning, showing its slash child if an arrow-tagged object overlaps
 * it before then.
 */
using UnityEngine;

public class Slashchao : MonoBehaviour
{

    public GameObject slasharchao;
    void Start()
    {
        Destroy(gameObject, 0.2f);
        slasharchao.SetActive(false);
    }
    void Update()
    {

    }

    private void OnTriggerStay2D(Collider2D other)
    {

        if (other.gameObject.tag == "arrow")
        {
            slasharchao.SetActive(true);
        }
    }
}
