/*
 * Builds a BookPro's paper list at runtime from page prefabs and fills remote page images
 * afterwards. AddPaper and AddLastPage each append a new Paper by copying book.papers into an
 * array one longer, then refresh the book. AddPaper also queues pages that still need an image in
 * the shared pages list. LoadOtherPages later downloads those images in page order. ResetBook
 * destroys every paper except the first and drops queued pages that belonged to them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
public class AddDynamicPages : MonoBehaviour
{

    public GameObject FrontPagePrefab;
    public GameObject BackPagePrefab;
    public GameObject shadow1;
    public GameObject shadow2;
    public List<StoryPageInfo> pages;
    public BookPro book;

    private void Start()
    {

    }
    public void ResetBook()
    {
        // Moving the shadow objects under this transform first means destroying the page objects
        // below cannot also destroy them if they are parented there.
        book.Shadow.transform.parent = transform;
        book.ShadowLTR.transform.parent = transform;
        book.LeftPageShadow.transform.parent = transform;
        book.RightPageShadow.transform.parent = transform;

        // Starts at 1 so paper 0 is kept; its Front and Back are carried into the new one-element
        // array.
        for (int x = 1; x < book.papers.Length; x++)
        {
            if (book.papers[x].Front != null)
            {
                Destroy(book.papers[x].Front.GetComponent<Image>().sprite);
                Destroy(book.papers[x].Front);
            }
            if (book.papers[x].Back != null)
            {
                Destroy(book.papers[x].Back.GetComponent<Image>().sprite);
                Destroy(book.papers[x].Back);
            }
        }
        // Destroy is deferred to the end of the frame, so the doomed page objects still compare
        // non-null here. This filter must run before book.papers is replaced, because it matches
        // queued pages against the old papers.
        pages = pages.Where(p => p != null && !book.papers.Skip(1).Any(pp => pp.Front == p.gameObject || pp.Back == p.gameObject)).ToList();
        Paper[] NewPapers = new Paper[1];
        NewPapers[0] = book.papers[0];
        book.papers = NewPapers;
    }

    public void AddLastPage(Sprite p1)
    {
        GameObject Fp = Instantiate(FrontPagePrefab);
        GameObject Bp = Instantiate(BackPagePrefab);

        Fp.transform.SetParent(book.transform, false);
        Bp.transform.SetParent(book.transform, false);


        Paper paper = new Paper();

        paper.Front = Fp;
        paper.Back = Bp;

        // Growing the array by one copies every existing Paper. For example, 3 papers become 4,
        // EndFlippingPaper becomes 3 and CurrentPaper becomes 4.
        Paper[] newArr = new Paper[book.papers.Length + 1];
        for (int x = 0; x < book.papers.Length; x++)
        {
            newArr[x] = book.papers[x];
        }
        newArr[newArr.Length - 1] = paper;
        book.papers = newArr;
        book.EndFlippingPaper = book.papers.Length - 1;
        book.UpdatePages();
        book.CurrentPaper = book.papers.Length;
    }

    public void AddPaper(Sprite p1, Sprite p2, int pageNum1, int pageNum2, string url1, string url2, bool isLoaded = true, bool isLoaded2 = true)
    {
        GameObject Fp = Instantiate(FrontPagePrefab);
        Fp.GetComponent<Image>().sprite = p1;
        Debug.Log("Page number 1 is : " + pageNum1);
        Debug.Log("Page number 2 is : " + pageNum2);
        Fp.GetComponent<StoryPageInfo>().SetData(pageNum1, url1, isLoaded);
        // Only a page not yet loaded and with a non-empty URL is queued for LoadOtherPages.
        if (!isLoaded && !string.IsNullOrEmpty(url1))
            pages.Add(Fp.GetComponent<StoryPageInfo>());
        GameObject Bp = Instantiate(BackPagePrefab);
        Bp.GetComponent<Image>().sprite = p2;
        Bp.GetComponent<StoryPageInfo>().SetData(pageNum2, url2, isLoaded2);
        if (!isLoaded2 && !string.IsNullOrEmpty(url2))
            pages.Add(Bp.GetComponent<StoryPageInfo>());
        Fp.transform.SetParent(book.transform, false);
        Bp.transform.SetParent(book.transform, false);


        Paper paper = new Paper();

        paper.Front = Fp;
        paper.Back = Bp;

        Paper[] newArr = new Paper[book.papers.Length + 1];
        for (int x = 0; x < book.papers.Length; x++)
        {
            newArr[x] = book.papers[x];
        }
        newArr[newArr.Length - 1] = paper;
        book.papers = newArr;
        book.EndFlippingPaper = book.papers.Length - 1;
        book.UpdatePages();
        book.CurrentPaper = book.papers.Length;
    }
    #region Load outer pages
    public void LoadOtherPages()
    {
        StartCoroutine(loadAllPages());
    }
    IEnumerator loadAllPages()
    {
        // Sorting by pageNumber makes the images download in reading order.
        pages = pages.OrderBy(p => p.pageNumber).ToList();
        foreach (var item in pages)
        {
            print(item.pageNumber);
        }
        foreach (var p in pages)
        {
            // Yielding on each nested coroutine makes the downloads run one at a time.
            yield return StartCoroutine(LoadStoryPage(p.url, p.image));
            Debug.Log("Page loaded : " + p.pageNumber);
        }

    }
    IEnumerator LoadStoryPage(string url, Image image)
    {
        Debug.Log("url is :  " + url);
        WWW www3 = new WWW(url);
        yield return www3;

        Sprite s3 = LoadStoryPagesState.CreateSprite(www3);

        // If no sprite could be made from the response, the image keeps its current sprite.
        if (s3 != null)
            image.sprite = s3;
    }
    #endregion
}
