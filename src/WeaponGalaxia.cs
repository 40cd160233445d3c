/*
 * Declares a component with no fields or behaviour of its own.
 */
using UnityEngine;
using SmoothMoves;

public class WeaponGalaxia : MonoBehaviour {

}
