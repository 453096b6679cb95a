// Stand-in for Unity's legacy WWW (GET download) and WWWForm (form-urlencoded fields), over the
// same HttpClient call as UnityWebRequest (GAME_SERVER redirect included). Yielding a WWW waits
// for the download (blocking, at most 30 s), so it ends within one frame of game time.
using System.Collections.Generic;
using System.Text;
using System.Web;
using UnityEngine.Networking;

namespace UnityEngine
{
    public class WWWForm
    {
        readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
        public byte[] data
        {
            get
            {
                var sb = new StringBuilder();
                foreach (var f in fields) sb.Append(sb.Length > 0 ? "&" : "").Append(WWW.EscapeURL(f.Key)).Append('=').Append(WWW.EscapeURL(f.Value));
                return Encoding.UTF8.GetBytes(sb.ToString());
            }
        }
    }

    public class WWW : CustomYieldInstruction, System.IDisposable
    {
        readonly WebCall call;

        public WWW(string url)
        {
            call = WebCall.Start("GET", url, null, null, null, 0, null);
        }

        public override bool keepWaiting { get { call.Wait(); return false; } }
        public bool isDone { get { call.Wait(); return true; } }
        public byte[] bytes { get { call.Wait(); return call.body ?? new byte[0]; } }

        // Unity's forms: the connection message, or "<code> <reason>" for an HTTP error; null when fine.
        public string error
        {
            get
            {
                call.Wait();
                return call.networkError ? call.error : call.status >= 400 ? call.status + " " + call.reason : null;
            }
        }

        // A new texture each time; bytes that aren't a PNG/JPEG give an 8x8 placeholder, as in Unity.
        public Texture2D texture { get { var t = new Texture2D(8, 8); LoadImageIntoTexture(t); return t; } }

        public void LoadImageIntoTexture(Texture2D tex)
        {
            if (!tex.Load(bytes)) { tex.w = 8; tex.h = 8; }
        }

        public AudioClip GetAudioClip(bool threeD, bool stream, AudioType audioType)
        {
            var clip = audioType == AudioType.WAV ? AudioClip.FromWav("", bytes) : null;
            return clip ?? AudioClip.Create("", 0, 1, 44100, false);
        }

        public void Dispose() { }

        public static string EscapeURL(string s) => HttpUtility.UrlEncode(s ?? "", Encoding.UTF8);
    }
}
