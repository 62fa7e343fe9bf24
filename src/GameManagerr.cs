/*
 * Swaps the HUD avatar image. After Arrow.checkava is raised, it returns to the normal face 0.3 s
 * later, using the second face while the special attack is up. On game over it shows the matching
 * kill face every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameManagerr : MonoBehaviour
{
    public Sprite avachar1;
    public Sprite avachar1kill;
    public Sprite avachar2;
    public Sprite avachar2kill;


    public static Image avachar1Im;

    //----------- Check Music -----------
    public static Button btmusicc;
    public static Button btsound;
    //-----------------------------------
    void Start()
    {
        avachar1Im = GameObject.Find("AvatarImage").GetComponent<Image>();

    }


    void Update()
    {
        // Each frame this flag stays up starts another delayed reset.
        if (Arrow.checkava == true)
        {
            StartCoroutine(delayava());
        }

        if (PlayerController.isGameover == true)
        {
            if (PlayerController.checkhoachaoup == true)
            {
                avachar1Im.GetComponent<Image>().sprite = avachar2kill;
            }
            else
            {
                avachar1Im.GetComponent<Image>().sprite = avachar1kill;
            }
        }

    }

    IEnumerator delayava()
    {
        yield return new WaitForSeconds(0.3f);
        if (PlayerController.checkhoachaoup == true)
        {
            avachar1Im.GetComponent<Image>().sprite = avachar2;
        }
        else
        {
            avachar1Im.GetComponent<Image>().sprite = avachar1;
        }
    }

}
