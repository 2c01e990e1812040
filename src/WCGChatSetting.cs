/*
 * Keeps a capped list of chat message ids that have been read, and persists it through the base
 * settings class as one string of ids joined by '|'. _makeSettingStr writes that string and
 * _initSettingStr reads it back. addReadChatId appends an id, drops the oldest once more than 1000
 * are held, and saves at once.
 */
using System;
using System.Collections.Generic;
using GarvaFen;

public class WCGChatSetting : GarvaFen._AALBasicSettingInfo
{
    public const int max_record_count = 1000;
    public const char settingLocalSaveSplit = '|';
    List<long> readChatMsgList;
    public WCGChatSetting(string _path) : base(_path) 
    {
        readChatMsgList = new List<long>();
    }

    protected override string _makeSettingStr()
    {
        System.Text.StringBuilder builder = new System.Text.StringBuilder();
        for (int i = 0; i < readChatMsgList.Count; ++i)
        {
            if (i > 0)
            {
                builder.Append(settingLocalSaveSplit);
            }
            builder.Append(readChatMsgList[i]);
        }
        return builder.ToString();
    }

    protected override void _initSettingStr(string _infoStr)
    {
        if (string.IsNullOrEmpty(_infoStr))
        {
            return;
        }
        string[] ids = _infoStr.Split(settingLocalSaveSplit);
        long id = 0;
        for (int i = 0; i < ids.Length; ++i)
        {
            id = 0;
            // Pieces that do not parse, such as the empty one in "5||7", are skipped, so a damaged
            // string still loads every id it can.
            if (long.TryParse(ids[i], out id))
            {
                readChatMsgList.Add(id);
            }
        }
    }

    public void addReadChatId(long _id)
    {
        readChatMsgList.Add(_id);
        if (readChatMsgList.Count > max_record_count)
        {
            // Removing index 0 drops the oldest id, so after each add the list holds at most 1000
            // entries.
            readChatMsgList.RemoveAt(0);
        }
        saveSetting();

    }

    public bool isReadChat(long _id)
    {
        return readChatMsgList.Contains(_id);
    }
}
