/*
 * Cycles through Pages with wraparound and keeps only the page at CurrentPageIndex active. With
 * three pages, next from index 2 gives 0 and previous from 0 gives 2.
 */
using UnityEngine;

public class PayTableController : MonoBehaviour {

    public GameObject[] Pages;
    public int          CurrentPageIndex;
 
	public void ShowFirstPage()
    {
        CurrentPageIndex = 0;
        ShowCurrentPage();
    }

    public void ShowNextPage()
    {
        CurrentPageIndex++;
        if (CurrentPageIndex >= Pages.Length)
            CurrentPageIndex = 0;
        ShowCurrentPage();
    }

    public void ShowPrewPage()
    {
        CurrentPageIndex--;
        if (CurrentPageIndex < 0)
            CurrentPageIndex = Pages.Length - 1;
        ShowCurrentPage();
    }

    void ShowCurrentPage()
    {
        // Pages outside the range are all deactivated.
        for (int i = 0; i < Pages.Length; i++)
        {
            Pages[i].gameObject.SetActive(i == CurrentPageIndex);
        }
    }
}
