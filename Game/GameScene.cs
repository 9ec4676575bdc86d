using UnityEngine;

/// <summary>
/// 菜单场景的页面切换: pages are set in the inspector at their PageIndexEnum index; opening one hides
/// the page shown before. The first page is GlobalData.pageINdex. Fighter selection has a scene of
/// its own, so Fighter_Page, when no page stands at its index, goes there through LoadManger.
/// </summary>
public class GameScene : MonoBehaviour
{
	public PageBase[] pages;

	private PageBase currentPage;

	void Start()
	{
		openPage(GlobalData.pageINdex);
	}

	public void openPage(PageIndexEnum pageIndex)
	{
		int index = (int)pageIndex;
		PageBase page = index < pages.Length ? pages[index] : null;
		if (page == null && pageIndex == PageIndexEnum.Fighter_Page)
		{
			LoadManger.getInstance().changeToSelectPlane();
			return;
		}
		closePage();
		if (page != null)
		{
			currentPage = page;
			page.setPageShow();
		}
	}

	public void closePage()
	{
		if (currentPage != null)
		{
			currentPage.setPageHide();
			currentPage = null;
		}
	}
}
