// Stand-in for SQLite4Unity3d (SQLite4Unity3d.SQLiteConnection): a connection to an SQLite database
// file, handing on to the sqlite-net-pcl package's connection. A database that ships as plain data
// (a file holding the SQL text that creates and fills it, instead of SQLite's binary format) is
// built from that text into a database file beside it when it is first opened, and again whenever
// the text is newer than the built file.
using System.IO;
using System.Text;

namespace SQLite4Unity3d
{
    public class SQLiteConnection : SQLite.SQLiteConnection
    {
        // Every SQLite database file starts with these 16 bytes.
        private static readonly byte[] _g_header = Encoding.ASCII.GetBytes("SQLite format 3\0");

        public SQLiteConnection(string databasePath, SQLiteOpenFlags openFlags)
            : base(_databaseFile(databasePath), (SQLite.SQLiteOpenFlags)openFlags)
        {
        }

        private static string _databaseFile(string _path)
        {
            if (!File.Exists(_path) || _isDatabase(_path))
            {
                return _path;
            }
            string builtPath = _path + ".sqlite";
            if (File.Exists(builtPath) && File.GetLastWriteTimeUtc(builtPath) >= File.GetLastWriteTimeUtc(_path))
            {
                return builtPath;
            }
            string tmpPath = builtPath + ".tmp";
            if (File.Exists(tmpPath))
            {
                File.Delete(tmpPath);
            }
            using (SQLite.SQLiteConnection builder = new SQLite.SQLiteConnection(tmpPath,
                SQLite.SQLiteOpenFlags.ReadWrite | SQLite.SQLiteOpenFlags.Create))
            {
                string script = File.ReadAllText(_path, Encoding.UTF8);
                int result = SQLitePCL.raw.sqlite3_exec(builder.Handle, script, out string errorMsg);
                if (SQLitePCL.raw.SQLITE_OK != result)
                {
                    throw SQLite.SQLiteException.New(SQLite.SQLite3.Result.Error, "building " + _path + ": " + errorMsg);
                }
            }
            File.Move(tmpPath, builtPath, true);
            return builtPath;
        }

        private static bool _isDatabase(string _path)
        {
            byte[] head = new byte[_g_header.Length];
            using (FileStream stream = File.OpenRead(_path))
            {
                if (stream.Read(head, 0, head.Length) != head.Length)
                {
                    return false;
                }
            }
            for (int i = 0; i < head.Length; i++)
            {
                if (head[i] != _g_header[i])
                {
                    return false;
                }
            }
            return true;
        }
    }
}
