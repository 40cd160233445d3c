/*
 * Prime31 MonoBehaviourGUI subclass exposing one cube GameObject for the inspector.
 */
using UnityEngine;
using Prime31;


public class FacebookGUIManager : MonoBehaviourGUI
{
public GameObject cube;
}
