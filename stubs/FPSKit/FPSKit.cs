// Stand-in for the first-person character kit that the scripts were written against: only the
// fields that they touch.
using UnityEngine;

public class WeaponBehavior : MonoBehaviour
{
    public int ammo;
    public int maxAmmo;
}

public class HealthText : MonoBehaviour
{
    public float healthGui;
}

public class FPSPlayer : MonoBehaviour
{
    public float hitPoints;
}

public class CameraControl : MonoBehaviour
{
    public bool thirdPersonActive;
}

public class NPCSpawner : MonoBehaviour
{
}
