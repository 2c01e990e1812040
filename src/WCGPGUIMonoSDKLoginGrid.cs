/*
 * Declares an SDK login row and a container typed to hold those rows. Each row has an icon, a
 * name, a login button, and two object lists for marking earlier and last logins.
 */
using GarvaFen;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WCGPGUIMonoSDKLoginGridItem : _TALUGUIMonoGridItem {
    public Image imgLoginIcon;
    public Text txtName;

    public GameObject btnLogin;

    // 上次登录展示的
    public List<GameObject> everLoginShowList;
    public List<GameObject> lastLoginShowList;
}

public class WCGPGUIMonoSDKLoginGrid : _TALUGUIMonoContainerWnd<WCGPGUIMonoSDKLoginGridItem> {
}
