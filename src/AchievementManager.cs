/*
 * Shows one achievement popup. On start it raises its parent canvas above the others and asks a
 * web service for the star description of the character named in NameCharacter. The reply comes
 * back through ConvertFromJSON and fills the popup. The icon name in the reply selects an entry in
 * achievementSprites, and that entry's Level lights that many of the three stars; at Level 3 the
 * levelsAccomplished object is also shown. An empty reply destroys the popup's parent object.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;
using WebService;

public class AchievementManager : MonoBehaviour, JSONInterface
{

	public string NameCharacter;
	public Text Achievement_Name;
	public Text Achievement_description;
	public Image starImage; 
	public Sprite staron, staroff;
	public int level;
	public Image[] stars;
	public List<AchievementSprite> achievementSprites;
	public GameObject levelsAccomplished;
    // Use this for initialization
    void Start()
    {
		GetComponentInParent<Canvas> ().pixelPerfect = false;
		// Setting the order one above its current value draws the popup over canvases that had the
		// same order.
		GetComponentInParent<Canvas> ().sortingOrder = GetComponentInParent<Canvas> ().sortingOrder + 1;
		// CallCanvas runs every second, starting one second after Start; each run turns
		// pixel-perfect back on and raises the sorting order by one more.
		InvokeRepeating("CallCanvas", 1f, 1f);

		if(NameCharacter != null){
			transform.parent.SetAsFirstSibling();
			// The "STARS_DESCRIPTION" flag is handed back as the flag argument of ConvertFromJSON,
			// which reacts only to that value.
			Services getStarDescription = new Services(this, AppConstantServices.Get_Stars_Description, "STARS_DESCRIPTION");
			getStarDescription.addKeyValue("ICON", NameCharacter);
			// The signature is built from the same character name that is sent as ICON.
			getStarDescription.addKeyValue("strID", 
                SecurityEncryption.CreateSignatureGet(new string[] { NameCharacter }));
			StartCoroutine(getStarDescription.CallSevicePOST());
		}

    }

	public void CallCanvas (){
		GetComponentInParent<Canvas> ().pixelPerfect = true;
		GetComponentInParent<Canvas> ().sortingOrder = gameObject.GetComponentInParent<Canvas> ().sortingOrder + 1;


	}

	public void DestroyAchievement(){
		Destroy (gameObject.transform.parent.gameObject);
	}

	public void BackButton(){
		GetComponent <Animator>().SetBool("Destroy",true);
	}

    #region JSONInterface implementation
	public void ConvertFromJSON(string jsonObject, string flag)
	{
		
		if (flag == "STARS_DESCRIPTION")
		{
			
			// A null reply or an empty JSON array means there is no description, and it goes to
			// the branch that destroys the popup.
			if (jsonObject != null && jsonObject != "[]") 
			{
				

				List<STARS_DESCRIPTION> starDescription = JsonConvert.DeserializeObject<List<STARS_DESCRIPTION>> (jsonObject);
				// Only the first record of the reply is used, both here and for the texts below.
				AchievementSprite achievementSprite = achievementSprites.FirstOrDefault(a => a.achievementIconName == starDescription[0].ICON);
				if (achievementSprite.Level == 3)
					levelsAccomplished.SetActive (true);

				else levelsAccomplished.SetActive (false);


				// Example: Level 2 turns stars 0 and 1 on and star 2 off; Level 0 leaves all three
				// off.
				for (int i = 0; i < 3; i++) {
					if (i <= achievementSprite.Level - 1)
						stars [i].sprite = staron;
					else
						stars [i].sprite = staroff;
				}

					
				starImage.sprite = achievementSprite.achievementSprite;
				if (InformationSubscriber.Language == Language.English) 
				{
					Achievement_Name.text = starDescription[0].STAR_DESCRIPTION;
					Achievement_description.text = starDescription[0].STAR_EN_DESCRIPTION;
				}


				else 
				{ 
					ArabicFixer.CheckLanguage(Achievement_Name, starDescription[0].STAR_AR_NAME, 1, true, true, true);
					ArabicFixer.CheckLanguage(Achievement_description, starDescription[0].STAR_AR_DESCRIPTION, 1, true, true, true);
					
				}

				// Stops every coroutine this component started, including the service call.
				StopAllCoroutines ();
			}
			else
			{ 
				
				Destroy(gameObject.transform.parent.gameObject);
			}
			
		}
		

    }
    #endregion
}
