/*
 * A lazily created singleton that passes through the process command-line arguments.
 */
using UnityEngine;

public class PCSDKPluginTools   {

    private static PCSDKPluginTools _m_sInstance = null;

    public static PCSDKPluginTools instance {

        get {
            if( _m_sInstance == null ){
                _m_sInstance = new PCSDKPluginTools();
            }
            return _m_sInstance;
        }
    }

    /// <summary>
    /// 返回exe程序附带的args参数
    /// </summary>
    /// <returns></returns>
    public string[] getCommandLineArgs() {

        // Element 0 is the program path; any arguments follow from index 1.
        return System.Environment.GetCommandLineArgs();
    }
}
