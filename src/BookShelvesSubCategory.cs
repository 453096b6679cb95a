/*
 * A subcategory tab button. SetInfo stores the level, shows the title after passing it through
 * ArabicFixer.Fix, and wires the button so a click calls ChangeSubCategoryTab with that level.
 * Each SetInfo call adds another listener.
 */
using UnityEngine;
using UnityEngine.UI;

public class BookShelvesSubCategory : MonoBehaviour
{
    public int level;
    public Text label;
    public BookShelvesTabController bstc;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void SetInfo(BookShelvesTabController bs, string title, int level)
    {
        this.level = level;
        label.text = ArabicFixer.Fix(title);
        bstc = bs;
        GetComponent<Button>().onClick.AddListener(()=>
        {
            bstc.ChangeSubCategoryTab(level);
        });

    }

    
}
