// Stand-in of Unity's audio mixer: no sound, each level is kept by name.
using System.Collections.Generic;

namespace UnityEngine.Audio;

public class AudioMixer : Object
{
    public readonly Dictionary<string, float> levels = new Dictionary<string, float>();

    public bool SetFloat(string name, float value)
    {
        levels[name] = value;
        return true;
    }
}
