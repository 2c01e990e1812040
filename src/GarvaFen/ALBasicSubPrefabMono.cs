/*
 * Inspector data for a prefab: an Animation, show and hide clip names, and a time for each.
 */
using UnityEngine;
namespace GarvaFen
{
    public class ALBasicSubPrefabMono : MonoBehaviour
    {
        public Animation objAnimation;
        public string showAniName = "show";
        public string hideAniName = "hide";
        public float showAniTime;
        public float hideAniTime;
    }

}
