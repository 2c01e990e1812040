/*
 * Wraps one honor entry of the battle-settlement honor list. At init it builds sprite and texture
 * wrappers for whichever image components the item has. setRef then fills those wrappers and the
 * translated description from a battle honor reference. Reset only drops the loaded textures so
 * the next setRef can refill the same wrappers, while discard destroys the wrappers and nulls
 * them.
 */
#region Assets -- Custom lib functions.
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;
#endregion // Assets -- Custom lib functions.

public class WCGGGUIWndBattleSettlementHonorDetail : _AWCGGGUIBasicGridItemWnd< WCGGGUIMonoBattleSettlementHonorDetail >
{
    //======================================================

    //------------------------------------------------------
    private WCGGuiWndSprite _m_wSpriteWnd = null;
    private WCGGuiWndTexture _m_wTextureWnd = null;

    //======================================================
    public WCGGGUIWndBattleSettlementHonorDetail( WCGGGUIMonoBattleSettlementHonorDetail _wnd ) : base(_wnd)
    {
        
    }

    // [AL] Interface implemention -- _ATWCGGUIBasicWnd<T>
    //------------------------------------------------------
    protected override void _onShowWnd()
    {
            
    }

    protected override void _onHideWnd()
    {
            
    }

    protected override void _onReset()
    {
        // Only the textures are released here; the wrappers stay so a reused grid item can take a
        // new reference without rebuilding them.
        if(null!=_m_wSpriteWnd) { _m_wSpriteWnd.discardTexture(); }
        if(null!=_m_wTextureWnd) { _m_wTextureWnd.discardTexture(); }
    }

    protected override void _onDiscard()
    {
        if(null!=_m_wSpriteWnd) { _m_wSpriteWnd.discard(); }
        _m_wSpriteWnd = null;
        if(null!=_m_wTextureWnd) { _m_wTextureWnd.discard(); }
        _m_wTextureWnd = null;
    }

    protected override void _onWndInitDone()
    {
        if( null == wnd ) { return; }
        // A wrapper exists only when the item's mono has that component, so an item may show a
        // sprite, a texture, both or neither.
        if( null != wnd.sprite ) { _m_wSpriteWnd = new WCGGuiWndSprite(wnd.sprite); }
        if( null != wnd.texture ) { _m_wTextureWnd = new WCGGuiWndTexture(wnd.texture); }
    }

    // [AL] Function implemention -- WCGGGUIWndBattleSettlementHonorDetail
    //------------------------------------------------------
    public void setRef( WCGBattleHonorRefObj _honorRef )
    {
        // A null reference leaves the item unchanged, including its previous images and text.
        if( null==_honorRef ) { return; }
        if( null != _m_wSpriteWnd )
        {
            _m_wSpriteWnd.setTexture( _honorRef.honor_sprite );
        }
        if( null != _m_wTextureWnd )
        {
            _m_wTextureWnd.setTexture( _honorRef.honor_texture );
        }
        // The reference's desc is a translation key, so the label shows the text for the current
        // language.
        ALUGUICommon.setLabelTxt( wnd.honorDesc, WCGSingleton<WCGTextTranslate>.instance.getLanguage( _honorRef.desc ) );
    }
}
