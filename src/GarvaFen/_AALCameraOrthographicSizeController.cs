namespace GarvaFen
{
    /// <summary>
    /// Gives the camera's orthographic size each frame. checkUpdate returns the controller that
    /// takes over from this one, or null to stay. isInited tells whether the camera controller has
    /// applied this controller's size yet.
    /// </summary>
    public abstract class _AALCameraOrthographicSizeController
    {
        private int _m_iPriority;
        private bool _m_bIsInited;

        protected _AALCameraOrthographicSizeController(int _priority)
        {
            _m_iPriority = _priority;
            _m_bIsInited = false;
        }

        public abstract float orthographicSize { get; }
        public abstract float orthographicSizeChgSpeed { get; }

        public int priority { get { return _m_iPriority; } }
        public bool isInited { get { return _m_bIsInited; } }

        public void setInited()
        {
            _m_bIsInited = true;
        }

        public virtual _AALCameraOrthographicSizeController checkUpdate()
        {
            return null;
        }
    }
}
