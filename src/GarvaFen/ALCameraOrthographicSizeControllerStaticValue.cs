/*
 * Passes priority 0 to the base controller and reports a change speed of zero, so a setSize call
 * shows on the next read of orthographicSize without any easing.
 */
namespace GarvaFen
{
    /// <summary>
    /// Holds one size until setSize changes it.
    /// </summary>
    public class ALCameraOrthographicSizeControllerStaticValue : _AALCameraOrthographicSizeController
    {
        private float _m_fSize;

        public ALCameraOrthographicSizeControllerStaticValue(float _size)
            : base(0)
        {
            _m_fSize = _size;
        }

        public override float orthographicSize { get { return _m_fSize; } }
        public override float orthographicSizeChgSpeed { get { return 0f; } }

        public void setSize(float _size)
        {
            _m_fSize = _size;
        }
    }
}
