using System;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace GarvaFen
{
    /// <summary>
    /// A scroll rect that tells its owner when a drag of it ends (onEndDragDelegate), so the owner
    /// can settle the view after the user lets go.
    /// </summary>
    public class ALUGUIMonoCommonScrollRect : ScrollRect
    {
        public Action onEndDragDelegate;

        public override void OnEndDrag(PointerEventData eventData)
        {
            base.OnEndDrag(eventData);

            if (null != onEndDragDelegate)
            {
                onEndDragDelegate();
            }
        }
    }
}
