using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The view of a sound tag: an AudioSource on its GameObject that plays the clip after the tag's delay.
/// The tag counts as loaded once the clip is ready (and its paired image has loaded), and when the sound
/// ends the tag's stop-next-page is requested.
/// </summary>
public class TagSoundObject : TagObject
{
    private TagSound tagSound;
    private AudioSource player;
    private bool stopped;

    public TagSoundObject Init(TagSound tagSound, string pageName, DateTime pageStartTime)
    {
        this.tagSound = tagSound;
        player = gameObject.AddComponent<AudioSource>();
        Scenegleton<ResManager>.Instance.getMediaPlayerFromDynamic(tagSound.getUrlRandom(), true, pageName, pageStartTime, (clip) =>
        {
            if (clip != null && this != null)
            {
                player.clip = clip;
                StartCoroutine(play());
            }
        });
        return this;
    }

    public override Tag getTag()
    {
        return tagSound;
    }

    private IEnumerator play()
    {
        // a paired image appears together with its sound: both wait for each other
        if (tagSound.PairImage != null)
        {
            yield return new WaitUntil(() => tagSound.PairImage.Loaded);
        }
        tagSound.Loaded = true;
        yield return new WaitForSeconds(tagSound.getDelay_Start() / 1000f);
        if (stopped)
        {
            yield break;
        }
        player.Play();
        yield return new WaitWhile(() => player.isPlaying);
        if (!stopped && tagSound.getStopNextPage() != null)
        {
            yield return new WaitForSeconds(tagSound.getStopNextPageDelay() / 1000f);
            TagPlayer.getInstance().setNextPageInfo(new NextPageInfo(tagSound.getStopNextPage(), true));
        }
    }

    /// <summary>
    /// A stopped sound does not go on to its stop-next-page.
    /// </summary>
    public override void stopPlayer()
    {
        stopped = true;
        base.stopPlayer();
    }
}
