/*
 * Runs one reward cell. initItem looks the id up in the uniform reference map, sets the icon and
 * plays an animation named after the item's quality. It then writes the count label and shows the
 * cell. Reset frees the texture; discard drops the sprite wrapper.
 */
using UnityEngine;


using GarvaFen;

 

public class WCGGGUIWndEmailRewardItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoEmailRewardGridItem>

{

	private WCGGuiWndSprite _m_wItemImage;

	private WCGSOUniformRefObj _m_dUniformRefObj;



	public WCGGGUIWndEmailRewardItem(WCGGGUIMonoEmailRewardGridItem _wnd) : base(_wnd)

	{

	}

	protected override void _onShowWnd()

	{

	}

	protected override void _onHideWnd()

	{

	}

	protected override void _onReset()

	{

		if(_m_wItemImage!=null)

		{

			// Reset frees only the texture and keeps the sprite wrapper for the next initItem.
			_m_wItemImage.discardTexture();

		}

	}

	protected override void _onDiscard()

	{

		if(_m_wItemImage!=null)

		{

			_m_wItemImage.discard();

		}

	}

	protected override void _onWndInitDone()

	{

		if (null == wnd)

		{

			return;

		}

		if(null!=wnd.rewardImage)

		{

			_m_wItemImage=new WCGGuiWndSprite(wnd.rewardImage);

		}

	}

	public void initItem(long  _rewardItemIndex, long _rewardCount)

	{

		if (wnd == null)

		{

			return;

		}

        _getRewardInfo(_rewardItemIndex);

		ALUGUICommon.setLabelTxt(wnd.RewardItemNum, _rewardCount);

		showWnd ();

	}

    private void _getRewardInfo(long _rewardItemIndex)
    {

        _m_dUniformRefObj = WCGSingleton<WCGRefCoreMgr>.instance.uniformMap.getRef(_rewardItemIndex);

        // For an unknown id, the icon and animation are left as they were, but the count is still
        // written and the cell is shown.
        if (_m_dUniformRefObj == null)

        {

            return;

        }

        if (_m_wItemImage != null)

        {

            _m_wItemImage.setTexture(_m_dUniformRefObj.icon);

        }

		if (wnd.rewardAnimation != null )
		{
            // The clip name is the quality written as text. For example, a quality of 3 plays "3".
            wnd.rewardAnimation.Play(_m_dUniformRefObj.quality.ToString());
		}
       
    }
}
