/*
 * Runs ads through a singleton: Awake initializes the Advertisement service, and Play shows an ad
 * when one is ready, otherwise passes Failed to the callback.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System;

public class UniAdsMgr : SingletonMono<UniAdsMgr>
{
   private const string APP_ID = "YOUR_GAME_ID";

    void Awake()
    {
        Advertisement.Initialize(APP_ID, false);
    }

    public void Play()
    {
        // An empty callback lets callers ignore the result.
        Play(x => { });
    }

    public void Play(Action<ShowResult> cb)
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = cb;
        if (Advertisement.IsReady())
        {
            Advertisement.Show(null, options);
        }
        else
        {
            cb(ShowResult.Failed);
        }
    }
}
