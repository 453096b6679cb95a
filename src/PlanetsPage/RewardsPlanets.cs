/*
 * Reflects a student's store purchases on the planet screens. Each enable posts the student id and
 * a signature of it to the store-status service. ConvertFromJSON then walks the returned records,
 * choosing by SUBJECT_ID between three sets of item objects and locked-region overlays. A record
 * whose ITEM is longer than three characters switches on matching item objects; a shorter ITEM
 * instead hides the overlay of the unlocked region. Objects are only turned on or hidden here,
 * never reverted, so state from earlier replies stays.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using UnityEngine;
using WebService;

namespace PlanetsPage
{
    public class RewardsPlanets : MonoBehaviour, JSONInterface
    {
        public List<GameObject> ArabicItems;
        public List<GameObject> MathItems;
        public List<GameObject> ArabicMathItems;
        public GameObject[] arabicPlanetLockedRegions;
        public GameObject[] arabicMathPlanetLockedRegions;
        public GameObject[] mathPlanetLockedRegions;




        private void OnEnable()
        {
            Services s = new Services(this, AppConstantServices.Get_V_Student_Store_Items_Status, "RewardsPlanets");
            s.addKeyValue("student_id", InformationSubscriber.id.ToString());
            s.addKeyValue("strID", SecurityEncryption.CreateSignatureGet(InformationSubscriber.id.ToString()));
            StartCoroutine(s.CallSevicePOST());
        }

        /// <summary>
        /// An empty array reply changes nothing, and the reply "Invalid Token" sends the user back
        /// to the LogIn scene instead of being parsed.
        /// </summary>
        public void ConvertFromJSON(string jsonObject, string flag)
        {
            if (jsonObject != "[]")
            {
                if (jsonObject == "Invalid Token")
                {
                    SceneLoader.LoadScene("LogIn");
                }
                else
                {
                    List<EntityData.PlanetRewardsEntityData> EntityManagementObject =
                            JsonConvert.DeserializeObject<List<EntityData.PlanetRewardsEntityData>>(jsonObject);
                    foreach (EntityData.PlanetRewardsEntityData ManagerObject in EntityManagementObject)
                    {

                        // Subject IDs other than 1, 2 and 3 fall through the switch and are
                        // ignored.
                        switch (ManagerObject.SUBJECT_ID)
                        {
                            case 1:
                                if (ManagerObject.ITEM != "0" && ManagerObject.ITEM.Length > 3)
                                {
                                    foreach (GameObject image in ArabicItems)
                                    {
                                        // Matching is by substring: every item object whose name
                                        // occurs anywhere inside ITEM is shown, so one ITEM string
                                        // can enable several objects.
                                        if (ManagerObject.ITEM.Contains(image.name))
                                        {
                                            image.SetActive(true);
                                        }
                                    }
                                }
                                else
                                {
                                    // In this branch ITEM has at most three characters. Region 1
                                    // has no overlay here, and region n maps to index n - 2, so
                                    // region 2 hides arabicPlanetLockedRegions[0].
                                    if (ManagerObject.REGION != 1 && ManagerObject.ITEM.Length <= 3)
                                    {
                                        arabicPlanetLockedRegions[ManagerObject.REGION - 2].SetActive(false);
                                    }
                                }
                                break;
                            case 2:
                                if (ManagerObject.ITEM != "0" && ManagerObject.ITEM.Length > 3)
                                {
                                    foreach (GameObject image in ArabicMathItems)
                                    {
                                        if (ManagerObject.ITEM.Contains(image.name))
                                        {
                                            image.SetActive(true);
                                        }
                                    }

                                }
                                else
                                {
                                    // For the other two subjects, region n maps to index n - 1, so
                                    // region 1 hides the first overlay. An empty overlay array
                                    // skips this step.
                                    if (ManagerObject.ITEM.Length <= 3 && arabicMathPlanetLockedRegions.Length > 0)
                                    {
                                        arabicMathPlanetLockedRegions[ManagerObject.REGION - 1].SetActive(false);
                                    }

                                }
                                break;
                            case 3:
                                if (ManagerObject.ITEM != "0" && ManagerObject.ITEM.Length > 3)
                                {

                                    foreach (GameObject image in MathItems)
                                    {
                                        if (ManagerObject.ITEM.Contains(image.name))
                                        {
                                            image.SetActive(true);
                                        }
                                    }

                                }
                                else
                                {
                                    // Same mapping as for subject 2, so region 3 hides
                                    // mathPlanetLockedRegions[2].
                                    if (ManagerObject.ITEM.Length <= 3 && mathPlanetLockedRegions.Length > 0)
                                    {
                                        mathPlanetLockedRegions[ManagerObject.REGION - 1].SetActive(false);
                                    }

                                }
                                break;
                        }
                    }
                }





            }

        }
    }
}
