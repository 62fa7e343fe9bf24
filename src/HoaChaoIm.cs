/*
 * Owns the special-attack cooldown image, shared statically as cooldown1; fill 0 means ready and
 * shows the ready effect. While the attack runs, the fill climbs back to 1, and then the attack
 * ends. At that point PlayerController.checkanim is set to 15, and 0.2 s later it goes back to 1
 * and the avatar is reset.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HoaChaoIm : MonoBehaviour
{
    public static Image cooldown1;
    /// <summary>
    /// Kills needed to drain a full cooldown: GameController subtracts kills / 60 from the fill
    /// when play starts.
    /// </summary>
    public static float waitTime = 60.0f;
    /// <summary>
    /// The attack lasts waitTimer seconds: the fill goes up 1/15 per second, so from 0 it takes 15 s
    /// to reach 1.
    /// </summary>
    public static float waitTimer = 15.0f;

    private float time;

    public Sprite avachar1;
    public static Image avachar1Im;

    public GameObject Ef_Hoachao;

    void Start()
    {
        cooldown1 = gameObject.GetComponent<Image>();


        //-----------------------
        avachar1Im = GameObject.Find("AvatarImage").GetComponent<Image>();

    }

    void Update()
    {
        if (PlayerController.checkhoachaoup == true)
        {
            // While a full-devil purchase is active, the fill does not rise, so the attack keeps
            // running.
            if (Data.checkfulldevil == false)
            {
                cooldown1.fillAmount += (1 / waitTimer) * Time.deltaTime;

            }
            else
            {
                cooldown1.fillAmount += 0;
            }

            if (cooldown1.fillAmount == 1)
            {
                PlayerController.checkhoachaoup = false;
                PlayerController.checkanim = 15;
                StartCoroutine(delaytutchao());
            }
        }

        if (cooldown1.fillAmount == 0)
        {
            Ef_Hoachao.SetActive(true);
        }
        else
        {
            Ef_Hoachao.SetActive(false);
        }

    }

    IEnumerator delaytutchao()
    {
        yield return new WaitForSeconds(0.2f);
        PlayerController.checkanim = 1;
        avachar1Im.GetComponent<Image>().sprite = avachar1;
    }
}
