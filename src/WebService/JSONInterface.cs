/*
 * Contract for types that fill themselves from a JSON string, given an extra flag string.
 */
using System;
using UnityEngine;
using Newtonsoft.Json;
using Object = UnityEngine.Object;

namespace WebService {
    public interface JSONInterface {
        void ConvertFromJSON(string jsonObject, string flag);
    }
}
