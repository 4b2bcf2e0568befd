// Stand-in for Unity's UnityEngine.Camera: one perspective projection from the camera's transform, field of view, viewport rect and Screen size.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;
        public Rect rect = new Rect(0, 0, 1, 1);

        float pixelWidth => rect.width * Screen.width;
        float pixelHeight => rect.height * Screen.height;
        float TanHalf => MathF.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
        float aspect => pixelWidth / pixelHeight;

        // x, y in 0..1 across the camera's rect, z the distance in front of the camera
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3(0.5f + 0.5f * p.x / (p.z * TanHalf * aspect), 0.5f + 0.5f * p.y / (p.z * TanHalf), p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = WorldToViewportPoint(position);
            return new Vector3(rect.x * Screen.width + v.x * pixelWidth, rect.y * Screen.height + v.y * pixelHeight, v.z);
        }

        // from the near plane through the screen point
        public Ray ScreenPointToRay(Vector3 position)
        {
            float vx = (position.x - rect.x * Screen.width) / pixelWidth, vy = (position.y - rect.y * Screen.height) / pixelHeight;
            Vector3 d = transform.rotation * new Vector3((vx * 2 - 1) * TanHalf * aspect, (vy * 2 - 1) * TanHalf, 1);
            return new Ray(transform.position + d * nearClipPlane, d);
        }
    }
}
