/*
 * Declares CallBy, which says whether a call comes by Subject or by Language.
 */
using System;


using UnityEngine;
using UnityEngine.UI;

using Random = UnityEngine.Random;

namespace adaptivitySubjects {
    public enum CallBy { Subject, Language }
    
}
