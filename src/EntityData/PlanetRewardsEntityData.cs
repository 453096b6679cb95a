/*
 * Serializable reward row in the EntityData namespace that links a student, a subject and a region
 * to an item and its numeric status.
 */
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Networking;

namespace EntityData
{
    [System.Serializable]
    public class PlanetRewardsEntityData
    {
        public int ID;
        public int SUBJECT_ID;
        public int REGION;
        public string ITEM;
        public int ITEM_STATUS;
        public int STUDENT_ID;

    }
}
