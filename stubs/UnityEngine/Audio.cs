// Stand-in for the Unity engine: the audio mixer, which keeps its exposed values by name.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        private readonly Dictionary<string, float> values = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            values[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value)
        {
            return values.TryGetValue(name, out value);
        }

        public override string ToString()
        {
            return string.Join(" ", values.Select(v => v.Key + " " + v.Value.ToString("0.00") + " dB"));
        }
    }
}
