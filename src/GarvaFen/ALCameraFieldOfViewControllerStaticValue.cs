namespace GarvaFen
{
    /// <summary>
    /// Keeps the camera's field of view at one value.
    /// </summary>
    public class ALCameraFieldOfViewControllerStaticValue
    {
        private float _m_fFieldOfView;

        public ALCameraFieldOfViewControllerStaticValue(float _fieldOfView)
        {
            _m_fFieldOfView = _fieldOfView;
        }

        public float fieldOfView { get { return _m_fFieldOfView; } }
    }
}
