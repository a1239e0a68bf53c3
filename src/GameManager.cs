using UnityEngine;

/// <summary>
/// Puts each stage in play and grants the extra life that BulletCollider_Player flags. The counters
/// are static and keep rising across scene loads.
/// </summary>
public class GameManager : MonoBehaviour {

    public static bool stageInPlay;
    public static bool stageIsClear;
    public static bool gameOver;
    public static bool AddExtraLife;

    public static int lifeCounter = 3;
    public static int stageCounter = 1;
    public static int speedChecker;

    // Read by AlienWave when the stage is clear; copied from the scene's nextStage.
    public static string nextStageIden;
    public string nextStage;

	void Start () {
        stageInPlay = true;
        stageIsClear = false;
        gameOver = false;

        nextStageIden = nextStage;
	}

    void Update()
    {
        if (AddExtraLife == true)
        {
            AddExtraLife = false;
            lifeCounter++;
        }
    }
}
