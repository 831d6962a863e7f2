// Stand-ins for two bought assets: the spline mover SWS.splineMove, which the scripts only enable
// and disable, and the car controller RCC_CarControllerV3, of which they use the gear change.
using System.Collections;

namespace SWS
{
    public class splineMove : UnityEngine.MonoBehaviour { }
}

public class RCC_CarControllerV3 : UnityEngine.MonoBehaviour
{
    public bool NGear;
    public int currentGear;

    IEnumerator ChangingGear(int gear)
    {
        currentGear = gear;
        print("Gear " + gear);
        yield break;
    }
}
