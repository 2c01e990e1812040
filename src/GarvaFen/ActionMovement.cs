using UnityEngine;

namespace GarvaFen
{
    #region Action Movement کƶ ľ, interface
    /// \en
    /// @brief Animation movement listener for callback of movement event.
    /// \~chinese
    /// @brief кƶ¼ص
    /// 
    public interface _IActionMovementListener
    {
        /// \en
        /// @brief Callback 	for Movement enter.
        /// @param _obj Movement object.
        /// \~chinese
        ///  ص
        /// @param _obj кƶ
        /// 
        void onEnterMovement(ALBaseCreatureActionObj _actionObj);

        /// \en
        /// @brief Callback 	for Movement done.
        /// @param _obj Movement object.
        /// \~chinese
        ///  ص
        /// @param _obj кƶ
        /// 
        void       onMovementDone(ALBaseCreatureActionObj _actionObj);   // movement ending.
    }

    /// \en
    /// @brief Interface for Factory of pop Movement
    /// \~chinese
    /// @brief  УȡMovement Ϣĳ
    /// 
    public interface _IActionMovementFactory
    {
        /// \en
        /// @brief pop a Movement information, we have a pool of movement information
        /// @return a movement information in pool
        /// \~chinese
        /// @brief ȡһ榵Ϣǰ˾Ϊ00,ඨĶ.ǷԤ00ݣ֧־.
        /// @return 
        /// 
        ActionMovementInfo popMovementInfo();
    }
    #endregion
} // end namespace GarvaFen
