// Stand-ins for the player's components (health bar, attack trigger, animation and input), which
// belong to the player's own scripts outside this project: GameControll only switches them on and off.
using UnityEngine;

public class HealthBarC : MonoBehaviour
{
}

public class AttackTriggerC : MonoBehaviour
{
}

public class PlayerAnimationC : MonoBehaviour
{
}

public class PlayerInputControllerC : MonoBehaviour
{
}
