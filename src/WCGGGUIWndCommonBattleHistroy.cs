using UnityEngine;
using UnityEngine.UI;

using GarvaFen;
