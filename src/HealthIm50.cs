using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The bought Health50 bar, which takes hits before the health bar: 1/waitTimer of the fill each.
/// </summary>
public class HealthIm50 : MonoBehaviour
{
    public static Image cooldown50;
    public static float waitTimer = 5.0f;

    void Start()
    {
        cooldown50 = gameObject.GetComponent<Image>();
    }
}
