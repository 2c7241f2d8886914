/*
 * Adds no behaviour to MonoBehaviour; it only gives objects this component type.
 */
using UnityEngine;

public class Map : MonoBehaviour {
}
