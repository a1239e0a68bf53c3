/*
 * Runs the timed bonus stage: a shared static timer counts down from 45 seconds while
 * BonusAlienManager.inPlay is true, and the bonus total is copied to on-screen text whenever the
 * BS_checkScore flag is raised. When the timer reaches zero, the stage shows the final score, adds
 * the bonus to TextManager.currentScore 2 seconds later, and loads the scene named by nextStage 3
 * seconds after that.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BonusScoreManager : MonoBehaviour
{
    /// <summary>
    /// Static so BonusAlienManager can pick alien speed from it and BsAlienDestroy can clear aliens
    /// at zero; Start resets it because static values survive scene loads.
    /// </summary>
    public static float stageTimer = 45f;
    public GameObject GO_TXT_Timer;
    public Text TXT_Timer;
    private bool startThrob;
    public Color throbColor;
    public GameObject AUD_10sec;
    public static bool BS_checkScore;
    public static int BS_TotalScore, BS_AccScore;
    public Text TXT_Total;
    public GameObject GO_TXT_currentScore;
    public GameObject EXP_BonusAdd;
    public GameObject[] Alien1Arr;
    public GameObject[] Alien2Arr;
    public GameObject[] Alien3Arr;
    public GameObject AUD_BScomplete;
    public GameObject AUD_StageComplete;
    public Text TXT_FinalScore;
    public GameObject GO_Txt_FinalScore;
    public string nextStage;

    // Use this for initialization
    void Start()
    {   //reset variable on Start
        BS_TotalScore = 0;
        BS_checkScore = false;
        BS_AccScore = 0;
        TXT_Total.text = "" + BS_TotalScore;
        stageTimer = 45f;
    }

    // Update is called once per frame
    void Update()
    {   //update Timer
        TXT_Timer.text = "" + stageTimer.ToString("F1"); ;
        if (BonusAlienManager.inPlay && stageTimer>0f)
        {
            // Frame-time steps can overshoot below zero, which is why the end checks use <= 0.
            stageTimer -= Time.deltaTime;
        }
        //when approaching 0sec, play effect & audio
        if (stageTimer<=10f && !startThrob)
        {
            // Set first so the sound and looping scale tween start once, not every frame under 10
            // seconds.
            startThrob = true;
            Instantiate(AUD_10sec);
            GO_TXT_Timer.GetComponent<Text>().color = throbColor;
            iTween.ScaleBy(GO_TXT_Timer, iTween.Hash("x", 1.2f, "y", 1.2f, "time", 0.3f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
        }
        //if adding point, we need to update the total
        if (BS_checkScore)
        {
            // Cleared before refreshing so one raised flag updates the text once.
            BS_checkScore = false;
            checkScore();
        }
        if (stageTimer <=0f && BonusAlienManager.inPlay)
        {
            // Clearing inPlay makes this block run once, freezes the timer and stops further alien
            // spawns.
            BonusAlienManager.inPlay = false;
            Instantiate(AUD_BScomplete);
            TXT_FinalScore.text = "Bonus Score : " + BS_TotalScore;
            iTween.ScaleTo(GO_Txt_FinalScore, iTween.Hash("x", 1, "y", 1.47f, "time", 0.5f, "easetype", iTween.EaseType.linear, "delay", 1));
            iTween.ShakePosition(GO_Txt_FinalScore, iTween.Hash("x", 0.15f, "time", 0.75f, "delay", 2));
            Invoke("playStageCompleteAudio", 2f);
        }
    }

    //when adding point check score and display
    void checkScore()
    {   //update score
        TXT_Total.text = "" + BS_TotalScore;
    }

    //play stage complete audio and add bonus to the current score
    void playStageCompleteAudio()
    {
        Instantiate(AUD_StageComplete);
        TextManager.currentScore += BS_TotalScore;
        Instantiate(EXP_BonusAdd, GO_TXT_currentScore.transform.position, Quaternion.identity);
        Invoke("loadNextStage", 3f);
    }

    //load next stage
    void loadNextStage()
    {
        SceneManager.LoadScene(nextStage);
    }
}
