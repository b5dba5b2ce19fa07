/*
 * Applies the look and stats of the GDE car record named CarName. FreashPartyBusSurface sets the
 * paint colour, loads the wheel texture from "CarTex/", and scales the RCC steer angle and top
 * speed by the upgrade level. The two _Temp methods preview only the wheel or only the paint from
 * the record's temp fields. Awake applies the full look once and then registers for notifications
 * named after these methods.
 */
using UnityEngine;
using GameDataEditor;
public class PartyBus : MonoBehaviour
{
    public string CarName = "car1";
    public Material body;
    public Material wheel;
    public GameObject[] borads;
    public GameObject[] boradHolders;

    public Transform lan;
    /// <summary>
    /// Set by ConnectBodyToTruck.ParkOK to the body that was joined to this vehicle.
    /// </summary>
    public GameObject nowConnetBody;
    // Use this for initialization
    void Awake()
    {
        FreashPartyBusSurface();
        NotificationCenter.DefaultCenter.AddObserver(this, "FreashPartyBusSurface");
        NotificationCenter.DefaultCenter.AddObserver(this, "FreashPartyBusSurface_Temp_Wheel");
        NotificationCenter.DefaultCenter.AddObserver(this, "FreashPartyBusSurface_Temp_Color");
    }

    public void FreashPartyBusSurface()
    {
        GDECarData ele;
        Main.Sington().GetGameDate().TryGetCustom(CarName, out ele);
        // When there is no record, the materials and controller keep whatever they already had.
        if (ele != null)
        {
            body.SetColor("_Color", ele.nowpaint.paintcolor);
            Texture tex = Resources.Load<Texture>("CarTex/" + ele.nowwheel.resouce);
            wheel.SetTexture("_MainTex", tex);
            if (GetComponent<RCCCarControllerV2>() != null)
            {
                // The base value plus the level times the per-level step. For example, handl 20,
                // nowLevel 2 and handlAdd 5 give 30. Cars without an RCCCarControllerV2 get only
                // the visual changes.
                GetComponent<RCCCarControllerV2>().steerAngle = ele.handl + ele.nowLevel * ele.handlAdd;
                GetComponent<RCCCarControllerV2>().maxspeed = ele.speed + ele.nowLevel * ele.speedAdd;
            }
        }
    }

    public void FreashPartyBusSurface_Temp_Wheel()
    {
        GDECarData ele;
        Main.Sington().GetGameDate().TryGetCustom(CarName, out ele);
        if (ele != null)
        {
            Texture tex = Resources.Load<Texture>("CarTex/" + ele.tempwheel.resouce);
            wheel.SetTexture("_MainTex", tex);
        }
    }

    public void FreashPartyBusSurface_Temp_Color()
    {
        GDECarData ele;
        Main.Sington().GetGameDate().TryGetCustom(CarName, out ele);
        if (ele != null)
        {
            body.SetColor("_Color", ele.temppaint.paintcolor);
        }
    }
}
