/*
 * Serializable pair of int bounds, min and max, both zero unless set.
 */
using System;
using UnityEngine;

[Serializable]
public class WCGPreviewItemNum
{
    public int min = 0;
        public int max = 0;
}
