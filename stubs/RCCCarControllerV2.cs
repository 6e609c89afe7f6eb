// Stand-in for the car controller asset that drives the car in the engine: PanalManager only
// switches it on and off.
public class RCCCarControllerV2 : UnityEngine.MonoBehaviour { }
