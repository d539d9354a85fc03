/*
 * Tracks progress of the current road-building mission. At start it counts the objects tagged
 * "road" as the total parts, and sets the instruction text, the camera framing and which
 * completion objects show, all chosen by the mission value set in the Inspector. Other components
 * call MissionDone once per finished part. MissionDone raises the shared partsDone counter and,
 * when the total is reached, either ends the level through GameManager or shows that mission's
 * completion object. Each new ratio of partsDone to partsTotal is tweened onto the fill image.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MissionAI : MonoBehaviour
{
    /// <summary>
    /// Chooses which case of Start and MissionDone runs; a value with no case leaves both counters
    /// untouched.
    /// </summary>
    public Mission mission;
    public Text msnInstruction;
    public Image filledImg;
    [HideInInspector]
    public int partsDone, partsTotal;
    [Header("Only for Mission 1")]
    public GameObject throwBtn;
    [Header("Only for Mission 2")]
    public GameObject m2Complete;
    [Header("Only for Mission 3")]
    public GameObject m3Complete;
    [Header("Only for Mission 5")]
    public GameObject m5Complete;
    [Header("Only for Mission 6")]
    public GameObject m6Complete;
    [Header("Only for Mission 7")]
    public GameObject m7Complete;

    void Start()
    {
        if (Preferences.Instance.Level == 1 || Preferences.Instance.Level == 8)
        {
            // Either branch points the RCC camera at the object tagged "MainPlayer"; FindWithTag
            // returns null when none exists, and reading .transform then throws.
            FindObjectOfType<RCC_Camera>()._playerCar = GameObject.FindWithTag("MainPlayer").transform;
        }
        else
        {
            FindObjectOfType<RCC_Camera>()._playerCar = GameObject.FindWithTag("MainPlayer").transform;
        }
        switch (mission)
        {
            case Mission.Mission1:
                // Each road-tagged object is one part; with 12 of them the bar moves in steps of
                // 1/12.
                partsTotal = GameObject.FindGameObjectsWithTag("road").Length;
                partsDone = 0;
                msnInstruction.text = "Throw Stones & Rocks To Fill Up";
                throwBtn.SetActive(true);
                print("part Remains " + partsTotal);
                print("temp Part Reamins " + partsDone);
                print("Mission 1");
                // Mission 1 turns the camera off right after aiming it, so only the other missions
                // set new TPS distance and height values.
                FindObjectOfType<RCC_Camera>().gameObject.SetActive(false);
                break;
            case Mission.Mission2:
                partsTotal = GameObject.FindGameObjectsWithTag("road").Length;
                partsDone = 0;
                msnInstruction.text = "Level The Ground";
                m2Complete.SetActive(false);
                FindObjectOfType<RCC_Camera>().TPSDistance = 5.7f;
                FindObjectOfType<RCC_Camera>().TPSHeight = 7.0f;
                print("Mission 2");
                break;
            case Mission.Mission3:
                partsTotal = GameObject.FindGameObjectsWithTag("road").Length;
                partsDone = 0;
                FindObjectOfType<RCC_Camera>().TPSDistance = 12f;
                FindObjectOfType<RCC_Camera>().TPSHeight = 10;
                m3Complete.SetActive(false);
                msnInstruction.text = "pour some water";
                print("Mission 3");
                break;
            case Mission.Mission4:
                partsTotal = GameObject.FindGameObjectsWithTag("road").Length;
                partsDone = 0;
                msnInstruction.text = "unload the concrete on site";
                FindObjectOfType<RCC_Camera>().TPSDistance = 12f;
                FindObjectOfType<RCC_Camera>().TPSHeight = 10;
                print("Mission 4");
                break;
            case Mission.Mission5:
                partsTotal = GameObject.FindGameObjectsWithTag("road").Length;
                partsDone = 0;
                m5Complete.SetActive(false);
                msnInstruction.text = "Spread the concrete";
                FindObjectOfType<RCC_Camera>().TPSDistance = 12f;
                FindObjectOfType<RCC_Camera>().TPSHeight = 10;
                print("Mission 5");
                break;
            case Mission.Mission6:
                partsTotal = GameObject.FindGameObjectsWithTag("road").Length;
                partsDone = 0;
                m6Complete.SetActive(false);
                FindObjectOfType<RCC_Camera>().TPSDistance = 12f;
                FindObjectOfType<RCC_Camera>().TPSHeight = 10;
                msnInstruction.text = "Drive the Damper to finish";
                print("Mission 6");
                break;
            case Mission.Mission7:
                partsTotal = GameObject.FindGameObjectsWithTag("road").Length;
                partsDone = 0;
                m7Complete.SetActive(false);
                FindObjectOfType<RCC_Camera>().TPSDistance = 11.76f;
                FindObjectOfType<RCC_Camera>().TPSHeight = 8.6f;
                msnInstruction.text = "Paint the Road";
                print("Mission 7");
                break;
            default:
                break;
        }
        // With no "road" objects partsTotal is 0, so this gives 0/0 = NaN; the Mission4 and
        // default cases also reach here with the count still 0.
        FillBar((float)partsDone / partsTotal);
    }

    /// <summary>
    /// Called once per finished part, for example by StoneInRiver a second after a trigger. With
    /// Mission 3 and 4 road parts, the fourth call makes partsDone 4, shows m3Complete and tweens
    /// the bar to 4/4 = 1.
    /// </summary>
    public void MissionDone()
    {
        switch (mission)
        {
            case Mission.Mission1:
                partsDone++;
                print("temp Part Remains " + partsDone);
                // Because the test is >=, a scene with no road objects completes on the first
                // call, and later calls still pass it.
                if (partsDone >= partsTotal)
                {
                    // Among the counting missions, only Mission 1 ends the level here; the others
                    // only reveal their completion object.
                    FindObjectOfType<GameManager>().LevelComplete();
                }
                break;
            case Mission.Mission2:
                partsDone++;
                print("temp Part Remains " + partsDone);
                if (partsDone >= partsTotal)
                {
                    m2Complete.SetActive(true);
                }
                break;
            case Mission.Mission3:
                partsDone++;
                print("temp Part Remains " + partsDone);
                if (partsDone >= partsTotal)
                {
                    m3Complete.SetActive(true);
                }
                break;
            case Mission.Mission4:
                // Mission 4 ends the level on the first call without counting, so the bar is sent
                // 0 / partsTotal.
                FindObjectOfType<GameManager>().LevelComplete();
                break;
            case Mission.Mission5:
                partsDone++;
                print("temp Part Remains " + partsDone);
                if (partsDone >= partsTotal)
                {
                    m5Complete.SetActive(true);
                }
                break;
            case Mission.Mission6:
                partsDone++;
                print("temp Part Remains " + partsDone);
                if (partsDone >= partsTotal)
                {
                    m6Complete.SetActive(true);
                }
                break;
            case Mission.Mission7:
                partsDone++;
                print("temp Part Remains " + partsDone);
                if (partsDone >= partsTotal)
                {
                    m7Complete.SetActive(true);
                }
                break;
            default:
                break;
        }
        // The cast keeps the ratio fractional: 3 done of 4 gives 0.75, where integer division
        // gives 0.
        float v = (float)partsDone / partsTotal;
        print("value of V " + v);
        FillBar(v);
    }

    void FillBar(float newValue)
    {
        // DOTween animates fillAmount from its current value to newValue over 2 seconds, so each
        // call starts from wherever the bar is.
        filledImg.DOFillAmount(newValue, 2f);
    }
}
