// Stand-in for the engine's particles, audio, camera and sprites (UnityEngine): a ParticleSystem
// counts what it emits, an AudioSource holds its clip and volume, clips are blank with a length,
// and the camera maps screen to world linearly (100 pixels a unit).
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; } = true;
        public int particleCount;
        public float startSpeed = 5, startSize = 1;

        public MainModule main => new MainModule(this);

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void Emit(EmitParams emitParams, int count) => particleCount += count;

        public struct MainModule
        {
            readonly ParticleSystem system;

            internal MainModule(ParticleSystem system) { this.system = system; }

            public float startSpeed { get => system.startSpeed; set => system.startSpeed = value; }
            public float startSize { get => system.startSize; set => system.startSize = value; }
        }

        public struct EmitParams
        {
            public Vector3 position;
            public Color32 startColor;
            public float startLifetime;
        }
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public AudioClip clip;
        public bool isPlaying;

        public void Play() => isPlaying = clip;
    }

    public class Camera : Behaviour
    {
        /// <summary>The first active camera tagged "MainCamera".</summary>
        public static Camera main => Engine.ActiveComponents<Camera>().Find(camera => camera.tag == "MainCamera");

        public Vector3 ScreenToWorldPoint(Vector3 position) =>
            transform.position + new Vector3(position.x / 100f, position.y / 100f, position.z);
    }

    public class Material : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public int sortingOrder;
    }
}
