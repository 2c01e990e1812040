using UnityEngine;

namespace GarvaFen
{
    /// <summary>
    /// A scrolled grid: items of the template's width and height, spaceSize apart, lineItemCount to
    /// a line. A VERTICAL grid fills rows left to right and adds rows downwards; a HORIZONTAL one
    /// fills columns top to bottom and adds columns to the right.
    /// </summary>
    public class _TALUGUIMonoGridWnd<T> : _TALUGUIMonoContainerWnd<T> where T : _TALUGUIMonoGridItem
    {
        public ALGUIListLayoutStyle layoutStyle = ALGUIListLayoutStyle.VERTICAL;
        public Vector2 spaceSize;
        public int lineItemCount = 1;
    }
}
