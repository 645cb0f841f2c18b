/*
 * Exposes one static ActiveShadow flag, true by default, shared by every caller.
 */
using UnityEngine;

public class _2DxFX : MonoBehaviour {

   
    public static bool ActiveShadow = true;
}
