// Stand-in for CharacterMotor, the first-person controller of Unity's standard assets: the scripts
// only switch it off, so it does nothing.
using UnityEngine;

public class CharacterMotor : MonoBehaviour
{
}
