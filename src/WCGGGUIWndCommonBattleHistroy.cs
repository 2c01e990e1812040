using UnityEngine;
using UnityEngine.UI;

using SELSANIX.UI;
using GarvaFen;
