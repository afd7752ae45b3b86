/*
 * Declares no members; it adds only its type to the object.
 */
using UnityEngine;

public class Needle : MonoBehaviour
{
}
