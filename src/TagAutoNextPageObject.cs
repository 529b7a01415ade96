using System.Collections;
using UnityEngine;

/// <summary>
/// The view of an auto-next tag: once its delay has passed, asks TagPlayer for its page.
/// </summary>
public class TagAutoNextPageObject : TagObject
{
    private TagAutoNextPage tagAutoNextPage;

    public TagAutoNextPageObject Init(TagAutoNextPage tagAutoNextPage)
    {
        this.tagAutoNextPage = tagAutoNextPage;
        StartCoroutine(goNextPage());
        return this;
    }

    public override Tag getTag()
    {
        return tagAutoNextPage;
    }

    private IEnumerator goNextPage()
    {
        yield return new WaitForSeconds(tagAutoNextPage.getDelay() / 1000f);
        TagPlayer.getInstance().setNextPageInfo(new NextPageInfo(tagAutoNextPage.getPageid(), true));
    }
}
