using System;
using Telrilin_App;
using UnityEngine;
using Telrilin_App.HelperProject;
using ES3Types;
using Newtonsoft.Json;
using Object = UnityEngine.Object;
using SimpleJSON;
using static CarouselManager;
using static AssetsManager;
using static QuestActivityHelper;

namespace WebService {
    /// <summary>
    /// Implemented by types that read their state from JSON text; each implementer decides how flag
    /// is used.
    /// </summary>
    public interface JSONInterface {
        void ConvertFromJSON(string jsonObject, string flag);
    }
}
