/*
 * Declares an empty MonoBehaviour with no fields or methods.
 */
using UnityEngine;

public class Btn_upPos_manager_IOS : MonoBehaviour
{
}
