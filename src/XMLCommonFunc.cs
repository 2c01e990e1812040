using System;
using System.Xml;
using UnityEngine;

/// <summary>
/// Reads a node of the game's XML configs (AI, auto battle) into an object: each attribute of the
/// node goes to _attrFunc as (obj, name, value), then each child element to _nodeFunc as (obj,
/// child, name), which answers whether it knew the child. Unknown children are logged; with no
/// _nodeFunc the children are not read.
/// </summary>
public static class XMLCommonFunc
{
    public static void readXML<T>(string _xmlStr, T _obj, Func<T, XmlNode, string, bool> _nodeFunc, Action<T, string, string> _attrFunc)
    {
        if (string.IsNullOrEmpty(_xmlStr))
            return;

        XmlDocument doc = new XmlDocument();
        try
        {
            doc.LoadXml(_xmlStr);
        }
        catch (XmlException _e)
        {
            Debug.LogError("xml 配置错误: " + _e.Message + "  配置内容:" + _xmlStr);
            return;
        }

        readXML<T>(doc.DocumentElement, _obj, _nodeFunc, _attrFunc);
    }

    public static void readXML<T>(XmlNode _rootNode, T _obj, Func<T, XmlNode, string, bool> _nodeFunc, Action<T, string, string> _attrFunc)
    {
        if (null == _rootNode)
            return;

        if (null != _attrFunc && null != _rootNode.Attributes)
        {
            foreach (XmlAttribute attr in _rootNode.Attributes)
            {
                _attrFunc(_obj, attr.Name, attr.Value);
            }
        }

        if (null == _nodeFunc)
            return;

        foreach (XmlNode child in _rootNode.ChildNodes)
        {
            if (child.NodeType != XmlNodeType.Element)
                continue;

            if (!_nodeFunc(_obj, child, child.Name))
                Debug.LogWarning("xml 未知节点: " + child.Name + " in " + _rootNode.Name);
        }
    }
}
