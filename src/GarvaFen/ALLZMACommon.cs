/*
 * Wraps the lzma plugin's doDecompress7zip call to unpack a 7z archive, read either from a file
 * path or from a byte array, into the directory of the given output path. Each two-argument
 * overload forwards with a null progress object, and a result other than 1 is only logged.
 */
using UnityEngine;
using System.IO;
using Thread = System.Threading.Thread;
using SevenZip;
using SevenZip.Compression.LZMA;
using System.Security.Cryptography;

namespace GarvaFen {
    public class ALLZMACommon {

        /// <summary>
        /// 使用7ZIP解压文件
        /// </summary>
        /// <param name="_inFile">压缩路径</param>
        public static void DecompressFileLZMA(string _inFile, string _outFile) {
            DecompressFileLZMA(_inFile, _outFile, null);
        }
        public static void DecompressFileLZMA(string _inFile, string _outFile, ICodeProgress _progress) {
            // Only the directory part of _outFile is passed on; the file name in it does not reach
            // the decompressor.
            string _dirPath = System.IO.Path.GetDirectoryName(_outFile);          
            int _result = lzma.doDecompress7zip(_inFile, _dirPath, false, true, null, null);
            // The method returns void, so callers cannot tell from it whether extraction worked.
            if (_result != 1) {
                Debug.LogErrorFormat("{0} 解压失败", _inFile);
                return;
            }
        }

        /// <summary>
        /// 使用7ZIP解压文件
        /// </summary>
        /// <param name="_bytes">压缩流</param>
        public static void DecompressFileLZMA(byte[] _bytes, string _outFile) {
            DecompressFileLZMA(_bytes, _outFile, null);
        }

        public static void DecompressFileLZMA(byte[] _bytes, string _outFile, ICodeProgress _progress) {
            string _dirPath = System.IO.Path.GetDirectoryName(_outFile);
            // The file name is used only to label the error message.
            string _fileName = System.IO.Path.GetFileName(_outFile);         
            int _result = 0;
            // Here the input path is null and the bytes go in the last argument instead.
            _result = lzma.doDecompress7zip(null, _dirPath, false, true, null, _bytes);     
            if (_result != 1) {
                Debug.LogErrorFormat("{0} 解压失败", _fileName);
                return;
            }
        }
    }
}
