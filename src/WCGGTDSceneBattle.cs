/*
 * Battle TD scene singleton that supplies the game resource core and does nothing more once
 * inited.
 */
using UnityEngine;
using GarvaFen;

public class WCGGTDSceneBattle : _ATWCGBasicTDScene<WCGGTDSceneBattle>
{
    protected override ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }

    protected override void _onSceneInited()
    {
    }
}
