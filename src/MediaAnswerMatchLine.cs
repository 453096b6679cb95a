/*
 * Serializable pair of a name and a media id, so Unity can store and edit it.
 */
using UnityEngine;
using System;
using Object = UnityEngine.Object;

[Serializable]
public struct MediaAnswerMatchLine {
    public string Name;
    public int Media_ID;
}
