// Stand-in for Unity's scene objects: MonoBehaviour, GameObject, Transform, Material, Light, ParticleSystem.
using System;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour
    {
        /// <summary>
        /// Calls this script's method of that name, private ones too, as the host calls Start and Update.
        /// </summary>
        public void SendMessage(string methodName)
        {
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null);
        }
    }

    public class GameObject
    {
        public Transform transform = new Transform();
    }

    /// <summary>
    /// With no parents here, rotation and localRotation are one value.
    /// </summary>
    public class Transform
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        Quaternion turn = new Quaternion(0, 0, 0, 1);

        /// <summary>
        /// Stored normalised, as a transform keeps only unit rotations.
        /// </summary>
        public Quaternion rotation
        {
            get => turn;
            set
            {
                float length = MathF.Sqrt(value.x * value.x + value.y * value.y + value.z * value.z + value.w * value.w);
                turn = new Quaternion(value.x / length, value.y / length, value.z / length, value.w / length);
            }
        }

        public Quaternion localRotation
        {
            get => rotation;
            set => rotation = value;
        }

        /// <summary>
        /// Turns by the given degrees about the object's own axes, z first, then x, then y.
        /// </summary>
        public void Rotate(Vector3 eulers)
        {
            rotation = Multiply(turn, Multiply(Multiply(About(eulers.y, 0, 1, 0), About(eulers.x, 1, 0, 0)), About(eulers.z, 0, 0, 1)));
        }

        static Quaternion About(float degrees, float x, float y, float z)
        {
            float half = degrees * MathF.PI / 360;
            return new Quaternion(x * MathF.Sin(half), y * MathF.Sin(half), z * MathF.Sin(half), MathF.Cos(half));
        }

        static Quaternion Multiply(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }
    }

    public class Material
    {
        public Color color;
    }

    public class Light
    {
        public float intensity;
    }

    public class ParticleSystem
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }
}
