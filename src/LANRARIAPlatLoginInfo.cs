/*
 * Holds serializable per-platform login settings: platform type, server address and port, resource
 * and login URLs, and a build offset that LANRARIAClientInfo.buildVersion adds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class LANRARIAPlatLoginInfo
{
    public EWCGPlatType platType;
    public string connectIp;
    // Port
    public int port;
    //平台资源
    public string platResURL;
    //游戏资源
    public string gameResURL;
    public List<String> phpUrlForLoginList;//for login.切换连接列表。
    public String phpADDefaultURL;//gonggao 默认地址
    //实际build操作完成后，会更改的数据，配置后将自动加上,在发布内部线1021版本时+1做为区分。
    public int platAddBuildVersion;
}
