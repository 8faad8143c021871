/*
 * An empty component that Scenes passes to the ad panel's _uiScript field.
 */
using UnityEngine;

public class ContinueUIScript : MonoBehaviour
{
}
