/*
 * An EvsatraBehaviour subclass that adds no members of its own.
 */
using UnityEngine;
using Vuforia;

public class InitVuforiaInUnityEditor : EvsatraBehaviour {


}
