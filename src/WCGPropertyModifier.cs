/*
 * Parses a semicolon-separated string into a list of property entries and turns that list back
 * into display text, with one localized label and formatted value per entry, joined by semicolons.
 */
using UnityEngine;
using GarvaFen;

using System.Collections.Generic;
using System.Text;

[System.Serializable]
public class WCGPropertyModifier {

    public List<WCGPropertyInfoObj> propertyObjList = new List<WCGPropertyInfoObj>();

    public static WCGPropertyModifier readPropertyModifier(string _str, string _fieldName) {
        if (string.IsNullOrEmpty(_str)) {
            return null;
        }

        WCGPropertyModifier _modifier = new WCGPropertyModifier();
        // Pieces that readPropertyInfoObj rejects with null are skipped, so an input with no valid
        // piece gives an empty modifier rather than null.
        string[] arrayStr = _str.Split(';');
        for (int i = 0; i < arrayStr.Length; ++i) {
            WCGPropertyInfoObj _obj = WCGPropertyInfoObj.readPropertyInfoObj(arrayStr[i], _fieldName);
            if (_obj == null) {
                continue;
            }

            _modifier.propertyObjList.Add(_obj);
        }

        return _modifier;
    }

    public override string ToString() {
        StringBuilder _sb = new StringBuilder();
        for (int i = 0; i < propertyObjList.Count; ++i) {
            _sb.Append(this._getValueString(propertyObjList[i]));
            _sb.Append(";");
        }
        // Drops the trailing separator; an empty list yields an empty string.
        if (_sb.Length > 0) {
            _sb.Remove(_sb.Length - 1, 1);
        }

        return _sb.ToString();
    }

    private string _getValueString(WCGPropertyInfoObj _info) {
        if (_info == null) {
            return null;
        }

        string _str;
        _str = WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*card_prop_" + _info.type.ToString());
        _str += " + ";

        if (_info.type == EWCGPropertyType.MOVE_SPEED) {
            // MOVE_SPEED is stored in hundredths, so a value of 250 becomes 2.5 with one decimal
            // place.
            string _valueStr = ((float)(_info.value) / 100f).ToString("f1");
            _str += _valueStr + WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*meter_per_second");
        } else {
            _str += _info.value.ToString("f0");
        }

        // Only DEPLOY_TIME gets a seconds suffix; other non-speed types show the number in f0
        // format with no unit.
        if (_info.type == EWCGPropertyType.DEPLOY_TIME) {
            _str += WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*second");
        }

        return _str;
    }
}
