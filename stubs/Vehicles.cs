// Stand-in for the vehicle-physics asset: RCCCarControllerV2, RCCCarCamera and BikeControl with the
// members that the scripts set. There is no physics: the flags are what the scripts and the player
// read.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    public bool canControl;
    public bool runEngineAtAwake;
    public bool engineRunning;

    /// <summary>Stops a running engine and starts a stopped one.</summary>
    public void KillOrStartEngine()
    {
        engineRunning = !engineRunning;
    }
}

public class RCCCarCamera : MonoBehaviour
{
    public Transform playerCar;
}

public class BikeControl : MonoBehaviour
{
    public bool activeControl;
}
