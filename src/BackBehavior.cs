using UnityEngine;

public class BackBehavior : MonoBehaviour
{

    public GameObject gStart;
    public GameObject gPauseDialog;
    public GameObject gResumeDialog;
    public bool isPause;
    public bool isResume;
    private GameObject gPause;
    private int totalClick;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (!gStart.activeSelf)
            {
                isPause = true;
                isResume = true;
                // Counts presses in play: the first opens the pause dialog, the second swaps it for
                // the resume dialog and resets the count to 0.
                totalClick = ++totalClick;
            }
            else
            {
                isPause = false;
                isResume = false;
            }
        }
        if (isPause == true && totalClick == 1)
        {
            // Cleared at once so the dialog is created only once, not on every frame.
            isPause = false;
            GameController.checkplay = false;
            gPause = Instantiate(gPauseDialog);

        }
        if (isResume == true && totalClick == 2)
        {
            isResume = false;

            // The pause dialog is destroyed before the field is reused for the resume dialog.
            Destroy(gPause);
            gPause = Instantiate(gResumeDialog);
            GameController.checkplay = true;
            totalClick = 0;
        }
    }
}
