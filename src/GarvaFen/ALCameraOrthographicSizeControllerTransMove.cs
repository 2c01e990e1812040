namespace GarvaFen
{
    /// <summary>
    /// Moves the size from a start to a target over a time, eased (see ALFloatFadeController), and
    /// keeps the target after.
    /// </summary>
    public class ALCameraOrthographicSizeControllerTransMove : _AALCameraOrthographicSizeController
    {
        private ALFloatFadeController _m_fcSizeController;

        public ALCameraOrthographicSizeControllerTransMove(int _priority, float _srcSize, float _targetSize, float _srcSpeed, float _totalTime, float _accTime)
            : base(_priority)
        {
            _m_fcSizeController = new ALFloatFadeController(_srcSize, _targetSize, _srcSpeed, _totalTime, _accTime);
        }

        public override float orthographicSize { get { return _m_fcSizeController.curValue; } }
        public override float orthographicSizeChgSpeed { get { return _m_fcSizeController.curFadeSpeed; } }
    }
}
