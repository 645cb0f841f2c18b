/*
 * Static debug drawing calls for spheres, rays, lines, cubes, icons and sphere casts, each taking
 * an optional duration and matrix. Every call is Conditional on UNITY_ASSERTIONS: where that
 * symbol is undefined, the call and the evaluation of its arguments are removed, and where it is
 * defined, the bodies are empty. GetPrimitive builds a primitive without a collider, parented
 * under a given transform.
 */
using System.Diagnostics;
using UnityEngine;

namespace SolvoTix
{
    [CSingleton(false)]
    [DebuggerStepThrough]
    public class CGizmos : CSingleton<CGizmos>
    {
        [Conditional("UNITY_ASSERTIONS")]
        public static void DrawSphere(Vector3 pPos, Color pColor, string pLabel, float pRadius = 0.1f,
                                      float? pDelay = null, Matrix4x4? pCustomMatrix = null)
        {
        }

        [Conditional("UNITY_ASSERTIONS")]
        public static void DrawRay(Vector3 pPos, Vector3 pDir, Color pColor, string pLabel, float? pDelay = null,
                                   Matrix4x4? pCustomMatrix = null)
        {
        }

        [Conditional("UNITY_ASSERTIONS")]
        public static void DrawLine(Vector3 pPosA, Vector3 pPosB, Color pColor, string pLabel, float? pDelay = null,
                                    Matrix4x4? pCustomMatrix = null)
        {
        }

        [Conditional("UNITY_ASSERTIONS")]
        public static void DrawCube(Vector3 pPos, Vector3 pSize, Color pColor, string pLabel, float? pDelay = null,
                                    Matrix4x4? pCustomMatrix = null)
        {
        }

        [Conditional("UNITY_ASSERTIONS")]
        public static void DrawWireCube(Vector3 pPos, Vector3 pSize, Color pColor, string pLabel,
                                        float? pDelay = null, Matrix4x4? pCustomMatrix = null)
        {
        }

        [Conditional("UNITY_ASSERTIONS")]
        public static void DrawIcon(Vector3 pPos, string pIcon, bool pAllowScaling, float? pDelay = null,
                                    Matrix4x4? pCustomMatrix = null)
        {
        }

        [Conditional("UNITY_ASSERTIONS")]
        public static void DrawSphereCast(Vector3 pRootPos, Vector3 pDir, float pRadius, float pLenght, Color pColor,
                                          float? pDelay = null)
        {
        }


        /// <summary>
        /// Ray form of the sphere cast, with a distance and a duration that is not optional.
        /// </summary>
        [Conditional("UNITY_ASSERTIONS")]
        public static void DrawSphereCast(Ray pRay, float pRadius, float pDistance, float pDuration)
        {
        }

        private static Transform GetPrimitive(PrimitiveType pType, Transform pParent)
        {
            var primitive = GameObject.CreatePrimitive(pType).transform;
            // Object.Destroy takes effect at the end of the frame, so the collider still exists
            // for the rest of the current frame.
            Object.Destroy(primitive.GetComponent<Collider>());
            primitive.SetParent(pParent);
            return primitive;
        }
    }
}
