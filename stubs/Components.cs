// Stand-ins for the engine's components and assets that the scripts touch (Collider, Rigidbody,
// Animator, AudioSource, Material, Texture): no physics, animation, sound or rendering.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component { }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public void MovePosition(Vector3 position) { transform.position = position; }
        public void MoveRotation(Quaternion rotation) { transform.eulerAngles = rotation.eulerAngles; }
    }

    public class Animator : Behaviour
    {
        // Host side: the parameters set so far, which the example shows.
        public readonly Dictionary<string, bool> Bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) { Bools[name] = value; }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public void Play() { System.Console.WriteLine("Sound played: " + gameObject.name); }
    }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class Texture : Object { }
}
