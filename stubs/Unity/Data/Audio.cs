// Stand-in for Unity's audio: AudioClip (real sample storage, WAV decoding for downloads),
// AudioSource (no sound; it "plays" in game time: isPlaying holds from Play until Stop or until
// the clip's length has passed in Time.time) and AudioType.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Only WAV exists in this stub; Unity's AudioType lists many more formats, with WAV at the
    /// same value.
    /// </summary>
    public enum AudioType { WAV = 20 }

    public sealed class AudioClip : Object
    {
        float[] data = new float[0];
        public int samples { get; private set; }
        public int channels { get; private set; }
        public int frequency { get; private set; }
        public float length => frequency > 0 ? (float)samples / frequency : 0f;

        AudioClip() { channels = 1; frequency = 44100; }   // blank placeholder: no samples

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            if (lengthSamples < 0 || channels <= 0 || frequency <= 0) throw new ArgumentException("AudioClip.Create: bad length, channels or frequency");
            return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, data = new float[lengthSamples * channels] };
        }

        // offsetSamples counts sample frames; reading and writing wrap around the clip, as in Unity.
        public bool GetData(float[] buffer, int offsetSamples)
        {
            if (buffer == null || data.Length == 0) return false;
            for (int i = 0, at = offsetSamples * channels; i < buffer.Length; i++) buffer[i] = data[(at + i) % data.Length];
            return true;
        }

        public bool SetData(float[] buffer, int offsetSamples)
        {
            if (buffer == null || data.Length == 0) return false;
            for (int i = 0, at = offsetSamples * channels; i < buffer.Length; i++) data[(at + i) % data.Length] = buffer[i];
            return true;
        }

        // PCM WAV (8/16/24/32-bit integer or 32-bit float) to a clip; null when the bytes aren't one.
        internal static AudioClip FromWav(string name, byte[] b)
        {
            if (b == null || b.Length < 12 || b[0] != 'R' || b[1] != 'I' || b[2] != 'F' || b[3] != 'F' || b[8] != 'W' || b[9] != 'A') return null;
            int format = 0, ch = 0, rate = 0, bits = 0;
            for (int i = 12; i + 8 <= b.Length;)
            {
                string id = System.Text.Encoding.ASCII.GetString(b, i, 4);
                int size = BitConverter.ToInt32(b, i + 4), body = i + 8;
                if (id == "fmt " && body + 16 <= b.Length)
                {
                    format = BitConverter.ToInt16(b, body); ch = BitConverter.ToInt16(b, body + 2);
                    rate = BitConverter.ToInt32(b, body + 4); bits = BitConverter.ToInt16(b, body + 14);
                    if (format == -2 && size >= 26) format = BitConverter.ToInt16(b, body + 24);   // WAVE_FORMAT_EXTENSIBLE
                }
                else if (id == "data" && ch > 0 && rate > 0 && bits >= 8)
                {
                    int bytes = bits / 8, count = Math.Min(size < 0 ? int.MaxValue : size, b.Length - body) / bytes;
                    var clip = Create(name, count / ch, ch, rate, false);
                    var f = new float[count / ch * ch];
                    for (int k = 0; k < f.Length; k++)
                    {
                        int p = body + k * bytes;
                        f[k] = format == 3 && bits == 32 ? BitConverter.ToSingle(b, p)
                             : bits == 8 ? (b[p] - 128) / 128f
                             : bits == 16 ? BitConverter.ToInt16(b, p) / 32768f
                             : bits == 24 ? ((b[p] | b[p + 1] << 8 | (sbyte)b[p + 2] << 16) / 8388608f)
                             : BitConverter.ToInt32(b, p) / 2147483648f;
                    }
                    clip.data = f;
                    return clip;
                }
                i = body + size + (size & 1);
                if (size < 0) break;
            }
            return null;
        }
    }

    public sealed class AudioSource : Behaviour
    {
        AudioClip m_clip;
        bool playing, paused;
        float startedAt, position;          // position: seconds, while stopped or paused

        public bool playOnAwake { get; set; } = true;
        public float volume { get; set; } = 1f;
        public AudioClip clip { get => m_clip; set => m_clip = value; }

        bool Ended => playing && !paused && (m_clip == null || Time.time - startedAt >= m_clip.length);
        public bool isPlaying { get { Settle(); return playing && !paused; } }

        public float time
        {
            get { Settle(); return playing && !paused ? Time.time - startedAt : position; }
            set { float v = Math.Max(0f, value); if (playing && !paused) startedAt = Time.time - v; else position = v; }
        }

        public int timeSamples
        {
            get => m_clip == null ? 0 : (int)(time * m_clip.frequency);
            set { if (m_clip != null) time = (float)value / m_clip.frequency; }
        }

        public void Play()
        {
            if (m_clip == null) { Debug.LogWarning("AudioSource.Play: no clip"); return; }
            Settle();
            float from = playing ? 0f : position;      // a playing or paused source restarts; a stopped one starts at `time`
            startedAt = Time.time - from; playing = true; paused = false; position = 0f;
        }

        public void Stop() { playing = paused = false; position = 0f; }
        public void Pause() { if (playing && !paused) { Settle(); if (playing) { position = Time.time - startedAt; paused = true; } } }
        public void UnPause() { if (playing && paused) { startedAt = Time.time - position; paused = false; position = 0f; } }

        // A clip that has run its length stops, back at its start.
        void Settle() { if (Ended) { playing = false; position = 0f; } }

        void OnEnable() { if (playOnAwake && m_clip != null) Play(); }
        void OnDisable() { Stop(); }
    }
}
