/*
 * Chooses, every frame, which of ten panel objects is active from a set of public boolean flags.
 * Start shows only the base panel. Update then checks the flags in a fixed order, isBase first and
 * OffAll last, and each true flag rewrites the active state of all ten panels. The last true flag
 * in that order therefore decides what is shown, and OffAll hides everything. The flags are never
 * cleared here; they hold until they are changed, for example in the Inspector.
 */
using UnityEngine;

public class RemoteController : MonoBehaviour
{

    //현재 Bool 변수들
    public bool isEvent1;
    public bool isEvent2;
    public bool isEvent3;
    public bool isEvent4;
    public bool isEvent5;
    public bool isEvent6;

    /// <summary>
    /// The sale flags are checked after the six event flags, so a true sale flag overrides any true
    /// event flag in the same frame.
    /// </summary>
    public bool isSaleOff1;
    public bool isSaleOff2;
    public bool isSaleOff3;

    /// <summary>
    /// Checked last in Update, so while it is true every panel is hidden no matter what the other
    /// flags say.
    /// </summary>
    public bool OffAll;
    /// <summary>
    /// Defaults to true, so the base panel shows at first. While it is true, it also switches every
    /// other panel off at the top of each Update before the later flags are applied.
    /// </summary>
    public bool isBase = true;

    //Canvas들
    public GameObject isBaseObj;

    /// <summary>
    /// An event panel is active only while its flag is the last true one in Update's order and
    /// OffAll is false.
    /// </summary>
    public GameObject isEvent1Obj;
    public GameObject isEvent2Obj;
    public GameObject isEvent3Obj;
    public GameObject isEvent4Obj;
    public GameObject isEvent5Obj;
    public GameObject isEvent6Obj;

    public GameObject isSaleOff1Obj;
    public GameObject isSaleOff2Obj;
    public GameObject isSaleOff3Obj;

    // Start is called before the first frame update
    void Start()
    {
        // All ten panel references must be assigned, because each one is used without a null check
        // here and in every Update.
        isBaseObj.SetActive(true);

        isEvent1Obj.SetActive(false);
        isEvent2Obj.SetActive(false);
        isEvent3Obj.SetActive(false);
        isEvent4Obj.SetActive(false);
        isEvent5Obj.SetActive(false);
        isEvent6Obj.SetActive(false);

        isSaleOff1Obj.SetActive(false);
        isSaleOff2Obj.SetActive(false);
        isSaleOff3Obj.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // Clearing isBase only hides the base panel; the other panels keep the state earlier
        // frames left them in unless a flag below sets them.
        if (isBase == false)
        {
            isBaseObj.SetActive(false);
        }

        // Order of the blocks: isBase, isEvent1 to isEvent6, isSaleOff1 to isSaleOff3, then
        // OffAll. Example: with isBase, isEvent2 and isSaleOff1 all true, the base block shows
        // only the base panel, the isEvent2 block swaps that for isEvent2Obj, and the isSaleOff1
        // block leaves only isSaleOff1Obj active.
        if (isBase == true)
        {
            isBaseObj.SetActive(true);

            isEvent1Obj.SetActive(false);
            isEvent2Obj.SetActive(false);
            isEvent3Obj.SetActive(false);
            isEvent4Obj.SetActive(false);
            isEvent5Obj.SetActive(false);
            isEvent6Obj.SetActive(false);

            isSaleOff1Obj.SetActive(false);
            isSaleOff2Obj.SetActive(false);
            isSaleOff3Obj.SetActive(false);
        }

        // Like each block below, this one turns the base panel off even when isBase is true, so a
        // true event flag hides the base panel.
        if (isEvent1 == true)
        {
            isBaseObj.SetActive(false);

            isEvent1Obj.SetActive(true);
            isEvent2Obj.SetActive(false);
            isEvent3Obj.SetActive(false);
            isEvent4Obj.SetActive(false);
            isEvent5Obj.SetActive(false);
            isEvent6Obj.SetActive(false);

            isSaleOff1Obj.SetActive(false);
            isSaleOff2Obj.SetActive(false);
            isSaleOff3Obj.SetActive(false);
        }

        if (isEvent2 == true)
        {
            isBaseObj.SetActive(false);

            isEvent1Obj.SetActive(false);
            isEvent2Obj.SetActive(true);
            isEvent3Obj.SetActive(false);
            isEvent4Obj.SetActive(false);
            isEvent5Obj.SetActive(false);
            isEvent6Obj.SetActive(false);

            isSaleOff1Obj.SetActive(false);
            isSaleOff2Obj.SetActive(false);
            isSaleOff3Obj.SetActive(false);
        }

        if (isEvent3 == true)
        {
            isBaseObj.SetActive(false);

            isEvent1Obj.SetActive(false);
            isEvent2Obj.SetActive(false);
            isEvent3Obj.SetActive(true);
            isEvent4Obj.SetActive(false);
            isEvent5Obj.SetActive(false);
            isEvent6Obj.SetActive(false);

            isSaleOff1Obj.SetActive(false);
            isSaleOff2Obj.SetActive(false);
            isSaleOff3Obj.SetActive(false);
        }

        if (isEvent4 == true)
        {
            isBaseObj.SetActive(false);

            isEvent1Obj.SetActive(false);
            isEvent2Obj.SetActive(false);
            isEvent3Obj.SetActive(false);
            isEvent4Obj.SetActive(true);
            isEvent5Obj.SetActive(false);
            isEvent6Obj.SetActive(false);

            isSaleOff1Obj.SetActive(false);
            isSaleOff2Obj.SetActive(false);
            isSaleOff3Obj.SetActive(false);
        }

        if (isEvent5 == true)
        {
            isBaseObj.SetActive(false);

            isEvent1Obj.SetActive(false);
            isEvent2Obj.SetActive(false);
            isEvent3Obj.SetActive(false);
            isEvent4Obj.SetActive(false);
            isEvent5Obj.SetActive(true);
            isEvent6Obj.SetActive(false);

            isSaleOff1Obj.SetActive(false);
            isSaleOff2Obj.SetActive(false);
            isSaleOff3Obj.SetActive(false);
        }

        if (isEvent6 == true)
        {
            isBaseObj.SetActive(false);

            isEvent1Obj.SetActive(false);
            isEvent2Obj.SetActive(false);
            isEvent3Obj.SetActive(false);
            isEvent4Obj.SetActive(false);
            isEvent5Obj.SetActive(false);
            isEvent6Obj.SetActive(true);

            isSaleOff1Obj.SetActive(false);
            isSaleOff2Obj.SetActive(false);
            isSaleOff3Obj.SetActive(false);
        }

        // The first sale panel wins over every event panel but loses to isSaleOff2, isSaleOff3 and
        // OffAll when those are also true.
        if (isSaleOff1 == true)
        {
            isBaseObj.SetActive(false);

            isEvent1Obj.SetActive(false);
            isEvent2Obj.SetActive(false);
            isEvent3Obj.SetActive(false);
            isEvent4Obj.SetActive(false);
            isEvent5Obj.SetActive(false);
            isEvent6Obj.SetActive(false);

            isSaleOff1Obj.SetActive(true);
            isSaleOff2Obj.SetActive(false);
            isSaleOff3Obj.SetActive(false);
        }

        if (isSaleOff2 == true)
        {
            isBaseObj.SetActive(false);

            isEvent1Obj.SetActive(false);
            isEvent2Obj.SetActive(false);
            isEvent3Obj.SetActive(false);
            isEvent4Obj.SetActive(false);
            isEvent5Obj.SetActive(false);
            isEvent6Obj.SetActive(false);

            isSaleOff1Obj.SetActive(false);
            isSaleOff2Obj.SetActive(true);
            isSaleOff3Obj.SetActive(false);
        }

        if (isSaleOff3 == true)
        {
            isBaseObj.SetActive(false);

            isEvent1Obj.SetActive(false);
            isEvent2Obj.SetActive(false);
            isEvent3Obj.SetActive(false);
            isEvent4Obj.SetActive(false);
            isEvent5Obj.SetActive(false);
            isEvent6Obj.SetActive(false);

            isSaleOff1Obj.SetActive(false);
            isSaleOff2Obj.SetActive(false);
            isSaleOff3Obj.SetActive(true);
        }

        // With every flag false, including isBase, only the base panel is hidden and the other
        // nine keep their last state; OffAll forces all ten off.
        if (OffAll == true)
        {
            isBaseObj.SetActive(false);

            isEvent1Obj.SetActive(false);
            isEvent2Obj.SetActive(false);
            isEvent3Obj.SetActive(false);
            isEvent4Obj.SetActive(false);
            isEvent5Obj.SetActive(false);
            isEvent6Obj.SetActive(false);

            isSaleOff1Obj.SetActive(false);
            isSaleOff2Obj.SetActive(false);
            isSaleOff3Obj.SetActive(false);
        }
    }
}
