using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The health bar: each hit takes 1/waittime of the fill, so ten hits empty it.
/// </summary>
public class HealthIm : MonoBehaviour
{
    public static Image cooldown;
    public static float waittime = 10.0f;

    void Start()
    {
        cooldown = gameObject.GetComponent<Image>();
    }
}
