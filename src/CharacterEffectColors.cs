/*
 * Declares an empty MonoBehaviour with no fields or methods, which adds nothing when attached.
 */
using UnityEngine;

public class CharacterEffectColors : MonoBehaviour 
{
}
