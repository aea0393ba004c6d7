/*
 * Sets the global shader keywords for water vertex displacement to match whether the component is
 * enabled; GerstnerDisplace reuses the same behaviour.
 */
using UnityEngine;

namespace UnityStandardAssets.Water
{
    [ExecuteInEditMode]
    [RequireComponent(typeof (WaterBase))]
    public class Displace : MonoBehaviour
    {
        public void Awake()
        {



            // Applies the state once at load, so the keywords are set even for a component that
            // starts disabled and so never gets OnDisable.
            if (enabled) OnEnable();
                else OnDisable();
        }

        public void OnEnable()
        {
            // Each switch sets one keyword and clears its opposite, keeping the two mutually
            // exclusive.
            Shader.EnableKeyword("WATER_VERTEX_DISPLACEMENT_ON");
            Shader.DisableKeyword("WATER_VERTEX_DISPLACEMENT_OFF");
        }

        public void OnDisable()
        {
            Shader.EnableKeyword("WATER_VERTEX_DISPLACEMENT_OFF");
            Shader.DisableKeyword("WATER_VERTEX_DISPLACEMENT_ON");
        }

    }

    [ExecuteInEditMode]
    [RequireComponent(typeof (WaterBase))]
    public class GerstnerDisplace : Displace
    {
    }
}
