/*
 * Lists the signed-in student's star achievements as cells under listGameObject. Enabling the
 * object posts a signed request for the student's stars. The reply arrives in ConvertFromJSON,
 * which sorts the records, wraps each one in a Star-type DashboardItem and calls CreateCurrentList
 * to build one cell per item, with a sprite looked up by icon name. Disabling destroys the cells,
 * so each enable starts from an empty list.
 */
using System.Collections.Generic;
using UnityEngine;
using WebService;
using Newtonsoft.Json;
using UnityEngine.UI;

public class AchievementController : MonoBehaviour, JSONInterface
{
    public List<Achievement_Student_Star> entities;

    public List<DashboardItem> items;

    public GameObject listGameObject;

    public GameObject cellPrefab;

    public GameObject popupHolder;

    public List<AchievementSprite> sprites;

    private Sprite sprite;

    private void OnEnable()
    {
        FetchDashboardData();
    }

    void OnDisable()
    {
        foreach (Transform child in listGameObject.transform)
        {
            Destroy(child.gameObject);
        }
    }

    public void FetchDashboardData()
    {
        Services newService = new Services(this, AppConstantServices.Get_V_Student_Stars, "Child");
        newService.addKeyValue("student_id", InformationSubscriber.id.ToString());
        // strID is a signature built from the same student id that is sent as student_id, so both
        // values must come from one id.
        newService.addKeyValue("strID", SecurityEncryption.CreateSignatureGet(new string[] { InformationSubscriber.id.ToString() }));
        // The request runs as a coroutine on this component and reports back through
        // ConvertFromJSON, which does not check the flag value.
        StartCoroutine(newService.CallSevicePOST());
    }

    public void ConvertFromJSON(string jsonObject, string flag)
    {
        if (jsonObject != "[]")
        {
            if (!string.IsNullOrEmpty(jsonObject))
            {
                items = new List<DashboardItem>();
                entities = new List<Achievement_Student_Star>();
                entities = JsonConvert.DeserializeObject<List<Achievement_Student_Star>>(jsonObject);

                // Comparing y to x sorts by ICON in descending order, ignoring case; for example
                // "b2" comes before "a1".
                entities.Sort((x, y) => string.Compare(y.ICON, x.ICON, System.StringComparison.OrdinalIgnoreCase));
                foreach (Achievement_Student_Star entity in entities)
                {
                    DashboardItem item = new DashboardItem(DashboardItem.ItemType.Star, entity.ICON, entity.LOG_DATE, "0", "0", "0", entity.STAR_LEVEL, entity.STAR_NAME, entity.STAR_DESC, entity.STAR_AR_NAME, entity.STAR_AR_DESC, "0", entity.PROGRESS, 0, 0, entity.INPROGRESSSTAR_NAME, entity.INPROGRESSARSTAR_NAME);
                    items.Add(item);
                }
                CreateCurrentList();
            }
            else
            {
                // An empty or "[]" response leaves the list empty until this object is enabled
                // again.
                items = new List<DashboardItem>();
            }
        }
        else
        {
            items = new List<DashboardItem>();
        }
    }

    void CreateCurrentList()
    {
        foreach (var item in items)
        {

            var go = Instantiate(cellPrefab);
            go.transform.SetParent(listGameObject.transform);
            // SetParent keeps the world position and scale, so the local scale is set back to one
            // after parenting.
            go.transform.localScale = Vector3.one;
            AchievmentCell cell = go.transform.GetComponent<AchievmentCell>();

            foreach (var sprite in sprites)
            {
                // Matching is an exact, case-sensitive string comparison; when several entries
                // share an icon name, the last one wins.
                if (item.mIconName == sprite.achievementIconName)
                {
                    this.sprite = sprite.achievementSprite;
                }

            }
            cell.SetCellInfo(item.mStarDesc, item, this.sprite);
        }
    }
}
