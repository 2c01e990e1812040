/*
 * Callback delegates and small contracts that GarvaFen types implement: asset bundle download,
 * progress and completion, version list setup, press actions, camera position and focus
 * controllers, per-frame checkers run against a creature, coroutine dealers and objects carrying a
 * reference id. Only signatures are declared here; any order of calls comes from the implementing
 * and calling code.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace GarvaFen
{
    /// <summary>
    /// Takes no arguments and returns an action state object.
    /// </summary>
    public delegate _AALBaseCharacterActionState _DelegateGetState();

    public delegate void _assetBundleGroupDoneFunc();

    public delegate void _assetBundleGroupProcessing(int _percent);

    public delegate void _assetDownloadedDelegate(bool _isSuc, ALAssetBundleObj _assetObj);

    public delegate void _onPressAction();

    public interface _IALAssetBundleVersionInitFunc
    {
        void initVersionSetList(long _versionNum, List<ALAssetBundleVersionInfo> _versionInfoList);
        void initVersionFail();
    }

    public interface _IALBaseMonoTask
    {
        void deal();
    }

    public interface _IALBasicCameraTargetState
    {
        void updateCameraState(Camera _camera);
    }

    public interface _IALBasicRefObj
    {
        long _refId
        {
            get;
        }
    }

    public interface _IALCameraExtraController
    {
        bool enable
        {
            get;
        }

        Vector3 getExtraPosition();
        Vector3 getExtraFocusPosition();
        Vector3 getExtraOriginPosition();
        Vector3 getExtraOriginFocusPosition();
    }

    public interface _IALCameraFocusController
    {
        /// <summary>
        /// The result has the same interface type, so an implementation may return itself or a
        /// different focus controller.
        /// </summary>
        _IALCameraFocusController checkUpdate();

        Vector3 focusPoint
        {
            get;
        }

        Vector3 focusPointMoveSpeed
        {
            get;
        }

        Vector3 targetFocusPoint
        {
            get;
        }

        bool isMoving
        {
            get;
        }

        int priority
        {
            get;
        }
    }

    public interface _IALCameraPosController
    {
        /// <summary>
        /// As with the focus controller, the result is a position controller that may differ from
        /// the one called.
        /// </summary>
        _IALCameraPosController checkUpdate();

        Vector3 cameraPos
        {
            get;
        }

        Vector3 cameraMoveSpeed
        {
            get;
        }

        Vector3 cameraTargetPos
        {
            get;
        }

        bool isMoving
        {
            get;
        }

        int priority
        {
            get;
        }
    }

    /// <summary>
    /// Internal, so only code in the same assembly can implement or use it.
    /// </summary>
    internal interface _IALCoroutineDealer
    {
        IEnumerator dealCoroutine();
    }

    public interface _IALCreatureActionResponse
    {
        void onActionEnd(ALBaseCreatureActionObj _actionObj);
    }

    /// <summary>
    /// The enable check is named checkerEnable rather than laterCheckerEnable, so one class can
    /// implement both checker interfaces and give each check its own body.
    /// </summary>
    public interface _IALFrameChecker
    {
        void update(_AALBasicCreatureControl _creature);
        bool checkerEnable();
    }

    public interface _IALFrameLateChecker
    {
        void lateUpdate(_AALBasicCreatureControl _creature);
        bool laterCheckerEnable();
    }
} // end namespace GarvaFen
