/*
 * A RawImage subclass that adds no behaviour of its own.
 */
using UnityEngine.UI;

public class WCGGUIMonoRawImage : RawImage
{
}
