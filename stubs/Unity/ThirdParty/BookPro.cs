// Stands in for the page-curl book asset's BookPro and Paper: the papers, the current paper and which
// pages are shown; no curl is drawn.
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class Paper
{
    public GameObject Front;
    public GameObject Back;
}

public class BookPro : MonoBehaviour
{
    public Paper[] papers = new Paper[0];
    public int currentPaper;
    public int EndFlippingPaper;
    public Image LeftPageShadow;
    public Image RightPageShadow;
    public Image Shadow;
    public Image ShadowLTR;

    // The open spread: right page = Front of papers[currentPaper], left page = Back of the one before.
    public int CurrentPaper
    {
        get => currentPaper;
        set
        {
            currentPaper = Math.Max(0, Math.Min(value, papers.Length));
            UpdatePages();
        }
    }

    // Shows the two visible pages and hides all others.
    public void UpdatePages()
    {
        for (int i = 0; i < papers.Length; i++)
        {
            if (papers[i] == null) continue;
            if (papers[i].Front != null) papers[i].Front.SetActive(i == currentPaper);
            if (papers[i].Back != null) papers[i].Back.SetActive(i == currentPaper - 1);
        }
    }
}
