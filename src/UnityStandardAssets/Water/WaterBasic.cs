/*
 * Scrolls the water texture by writing _WaveOffset on the shared material every frame, in edit
 * mode as well, so every renderer using that material moves together.
 */
using UnityEngine;


namespace UnityStandardAssets.Water
{
    [ExecuteInEditMode]
    public class WaterBasic : MonoBehaviour
    {
        void Update()
        {
             
            Renderer _renderer = GetComponent<Renderer>();
            if (!_renderer)
                return;

            Material _material = _renderer.sharedMaterial;
            if (!_material)
                return;

            Vector4 _waveSpeed = _material.GetVector("WaveSpeed");
            float _waveScale = _material.GetFloat("_WaveScale");

            // The offset grows by WaveSpeed times _WaveScale every 20 seconds, and Mathf.Repeat
            // wraps each part into 0 to 1; speed 0.5 with scale 1 gives 0.5 at 20 s and 0 again at
            // 40 s.
            float t = (Time.time / 20.0f);
            Vector4 _offset4 = _waveSpeed * (t * _waveScale);
            Vector4 _offsetClamped = new Vector4(
                Mathf.Repeat(_offset4.x, 1.0f),
                Mathf.Repeat(_offset4.y, 1.0f),
                Mathf.Repeat(_offset4.z, 1.0f),
                Mathf.Repeat(_offset4.w, 1.0f)
                );
            _material.SetVector("_WaveOffset", _offsetClamped);


        }


    }
}
