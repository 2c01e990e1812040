using System;
using System.IO;
using System.Text;
using UnityEngine;

namespace GarvaFen
{
    /// <summary>
    /// A local setting kept as one string in a file named _savePath under
    /// Application.persistentDataPath. The subclass turns its fields into the string
    /// (_makeSettingStr) and back (_initSettingStr). Nothing is read in the constructor, so the
    /// subclass constructor sets its defaults first; init() then reads the file.
    /// </summary>
    public abstract class _AALBasicSettingInfo
    {
        private string _m_sSavePath;

        protected _AALBasicSettingInfo(string _savePath)
        {
            _m_sSavePath = _savePath;
        }

        private string _filePath
        {
            get { return Path.Combine(Application.persistentDataPath, _m_sSavePath); }
        }

        /// <summary>
        /// Reads the saved string into the fields. With no file yet, the current (default) values
        /// are saved. A string the subclass fails to parse keeps what was read before the failure
        /// and is logged.
        /// </summary>
        public void init()
        {
            string _path = _filePath;
            if (!File.Exists(_path))
            {
                saveSetting();
                return;
            }

            string _infoStr;
            try
            {
                _infoStr = File.ReadAllText(_path, Encoding.UTF8);
            }
            catch (Exception _e)
            {
                Debug.LogError("Read setting " + _path + " failed: " + _e.Message);
                return;
            }

            try
            {
                _initSettingStr(_infoStr);
            }
            catch (Exception _e)
            {
                Debug.LogError("Setting " + _m_sSavePath + " could not be read whole: " + _e.Message);
            }
        }

        /// <summary>
        /// Writes the current values to the file.
        /// </summary>
        public void saveSetting()
        {
            string _path = _filePath;
            try
            {
                File.WriteAllText(_path, _makeSettingStr(), new UTF8Encoding(false));
            }
            catch (Exception _e)
            {
                Debug.LogError("Save setting " + _path + " failed: " + _e.Message);
            }
        }

        protected abstract string _makeSettingStr();
        protected abstract void _initSettingStr(string _infoStr);
    }
}
