// Stand-in for the 7-Zip archive plugin's lzma class (lzma.doDecompress7zip), which extracts a .7z
// archive: hands on to the SharpCompress package's 7z reader.
using System;
using System.IO;
using SharpCompress.Archives.SevenZip;

public class lzma
{
    // Extracts the archive at _archivePath, or in _archiveBytes when the path is null, into
    // _exportDir. _fullPaths keeps the archive's folders; otherwise every file lands in _exportDir
    // itself. _largeFiles changes nothing here: every entry is streamed to its file. _progress, when
    // given, receives the number of files written so far in its first element. Returns 1 on success
    // and a negative number when the archive is missing or can't be read.
    public static int doDecompress7zip(string _archivePath, string _exportDir, bool _largeFiles, bool _fullPaths, int[] _progress, byte[] _archiveBytes)
    {
        Stream archiveStream = null;
        if (!string.IsNullOrEmpty(_archivePath))
        {
            if (!File.Exists(_archivePath))
            {
                return -1;
            }
            archiveStream = File.OpenRead(_archivePath);
        }
        else if (_archiveBytes != null)
        {
            archiveStream = new MemoryStream(_archiveBytes, false);
        }
        else
        {
            return -1;
        }

        try
        {
            using (archiveStream)
            using (SevenZipArchive archive = SevenZipArchive.Open(archiveStream, null))
            {
                string rootDir = Path.GetFullPath(string.IsNullOrEmpty(_exportDir) ? "." : _exportDir);
                Directory.CreateDirectory(rootDir);
                int written = 0;
                foreach (SevenZipArchiveEntry entry in archive.Entries)
                {
                    if (entry.IsDirectory)
                    {
                        continue;
                    }
                    string entryPath = _fullPaths ? entry.Key : Path.GetFileName(entry.Key);
                    string outPath = Path.GetFullPath(Path.Combine(rootDir, entryPath));
                    // An entry whose path leads out of the export folder is refused.
                    if (!outPath.StartsWith(rootDir, StringComparison.Ordinal))
                    {
                        return -2;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(outPath));
                    using (Stream entryStream = entry.OpenEntryStream())
                    using (FileStream outStream = File.Create(outPath))
                    {
                        entryStream.CopyTo(outStream);
                    }
                    written++;
                    if (_progress != null && _progress.Length > 0)
                    {
                        _progress[0] = written;
                    }
                }
            }
        }
        catch (Exception)
        {
            return -2;
        }
        return 1;
    }
}
