/*
 * Starts each dealer's coroutine through _AALMonoMain.instance.StartCoroutine and ignores a null
 * dealer. addCoroutine is internal, so only this assembly can start coroutines here, and the
 * single instance is recreated if it is ever null.
 */
namespace GarvaFen
{
    /// <summary>
    /// Runs coroutine dealers on the main MonoBehaviour.
    /// </summary>
    public class ALCoroutineDealerMgr
    {
        private static ALCoroutineDealerMgr _g_instance = new ALCoroutineDealerMgr();
        public static ALCoroutineDealerMgr instance { get { if (null == _g_instance) { _g_instance = new ALCoroutineDealerMgr(); } return _g_instance; } }

        protected ALCoroutineDealerMgr() { }

        internal void addCoroutine(_IALCoroutineDealer _dealer)
        {
            if (null == _dealer)
            {
                return;
            }
            _AALMonoMain.instance.StartCoroutine(_dealer.dealCoroutine());
        }
    }
}
