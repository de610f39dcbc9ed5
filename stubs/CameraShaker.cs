// Stand-in for the EZCameraShake library's CameraShaker, written from its one caller
// (Score.ResetBonus): a component on the camera that shakes it off its rest position by random
// offsets, growing over fadeIn and dying out over fadeOut seconds of game time, then puts it back.
// Roughness is taken but not modelled.
using UnityEngine;

namespace EZCameraShake
{
    public class CameraShaker : MonoBehaviour
    {
        public static CameraShaker Instance;
        readonly System.Random random = new System.Random();
        Vector3 rest;
        float magnitude, fadeIn, fadeOut, start = -1;

        void Start()
        {
            Instance = this;
            rest = transform.position;
        }

        public void ShakeOnce(float magnitude, float roughness, float fadeInTime, float fadeOutTime)
        {
            this.magnitude = magnitude;
            fadeIn = fadeInTime;
            fadeOut = fadeOutTime;
            start = Time.time;
        }

        void Update()
        {
            if (start < 0) return;
            float t = Time.time - start;
            if (t >= fadeIn + fadeOut)
            {
                start = -1;
                transform.position = rest;
                return;
            }
            float strength = magnitude * (t < fadeIn ? t / fadeIn : 1 - (t - fadeIn) / fadeOut);
            transform.position = rest + new Vector3(Offset(strength), Offset(strength), 0);
        }

        float Offset(float strength) => (float)(random.NextDouble() * 2 - 1) * strength;
    }
}
