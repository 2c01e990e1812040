using UnityEngine;

namespace GarvaFen
{
    #region interface

    /// \en
    /// @brief UI object interface for callback when animation update.
    /// \~chinese
    /// @brief UI节点对象的接口，方便动画执行的刷新回调
    /// 
    public interface _IALBasicRefreshUIWndInterface
    {
        /// \en
        /// @brief %UI refresh order id for Sort. Value smaller will be update first.
        /// \~chinese
        /// @brief UI的刷新顺序
        /// 
        int showOpSerialize
        {
            // Lower values are refreshed first, so this getter is the sort key that decides update
            // order among registered UI objects.
            get;
        }

        /// \en
        /// @brief UI refresh function for frame update.
        /// \~chinese
        /// @brief UI的刷新函数
        /// 
        void frameRefresh();
    }

    /// \en
    /// @brief UI object interface, has the basic operation function.
    /// \~chinese
    /// @brief UI节点对象的接口，拥有基本的操作功能
    /// 
    public interface _IALBasicUIWndInterface
    {
        /// \en
        /// @brief Get GameObj of this %UI object.
        /// @return GameObj of this %UI object.
        /// \~chinese
        /// @brief 获取游戏对象
        /// @return 返回该UI节点对象的
        /// 
        GameObject getGameObj();

        /// \en
        /// @brief Call when show %UI object
        /// \~chinese
        /// @brief 当UI节点被显示时，将调用的方法
        /// 
        void showWnd();

        /// \en
        /// @brief Call when hide %UI object
        /// \~chinese
        /// @brief 当UI节点被隐藏时，将调用的方法
        /// 
        void hideWnd();

        /// \en
        /// @brief reset the %UI object
        /// \~chinese
        /// @brief 重置UI节点
        /// 
        void resetWnd();
    }
    #endregion // end interface
} // end namespace GarvaFen
