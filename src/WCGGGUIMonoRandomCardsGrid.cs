/*
 * Container of WCGGGUIMonoRandomCardsGridItem entries; it adds no fields.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIMonoRandomCardsGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoRandomCardsGridItem> { }
